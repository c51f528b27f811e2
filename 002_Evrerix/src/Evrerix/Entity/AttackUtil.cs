using System.Collections.Generic;
using Civil.Attack;
using UnityEngine;

namespace Evrerix.Entity
{
    /// <summary>
    /// Attack templates from their text ("sc=LINE,l=20,camp=1": a kind and its settings) and the units each kind of
    /// area hits. Lengths are in tenths of a world unit.
    /// </summary>
    public static class AttackUtil
    {
        public const float Unit = 0.1f;

        public static AttackTemple AttackTempleFactory(string text)
        {
            string[] data = string.IsNullOrEmpty(text) ? new string[0] : text.Split(',');
            string kind = "";
            foreach (string d in data)
                if (d.StartsWith("sc="))
                    kind = d.Substring(3).ToUpperInvariant();
            switch (kind)
            {
                case "LINE": return new Line(data);
                case "RECTANGLE": return new Rectangle(data);
                case "ROUND": return new Round(data);
                default: return new One(data);
            }
        }

        /// <summary>The units on the line from the owner through the target, length long and as wide as the target.</summary>
        public static List<IEntityBase> FindTargetsLine(IEntityBase owner, IEntityBase target, List<IEntityBase> list, int length)
        {
            Vector3 from = owner.GetPosition();
            Vector3 dir = (target.GetPosition() - from).normalized;
            float reach = length * Unit;
            return list.FindAll(e =>
            {
                Vector3 d = e.GetPosition() - from;
                float along = Vector3.Dot(d, dir);
                return along >= 0 && along <= reach && (d - dir * along).magnitude <= target.BodyRadius() + e.BodyRadius();
            });
        }

        /// <summary>The units in a rectangle width by height, centred on the target and turned along the owner's line to it.</summary>
        public static List<IEntityBase> FindTargetsRectangle(IEntityBase owner, IEntityBase target, List<IEntityBase> list, int width, int height)
        {
            Vector3 centre = target.GetPosition();
            Vector3 dir = (centre - owner.GetPosition()).normalized;
            Vector3 side = new Vector3(-dir.z, 0, dir.x);
            return list.FindAll(e =>
            {
                Vector3 d = e.GetPosition() - centre;
                return Mathf.Abs(Vector3.Dot(d, dir)) <= height * Unit / 2 && Mathf.Abs(Vector3.Dot(d, side)) <= width * Unit / 2;
            });
        }

        /// <summary>The units within radius of the target.</summary>
        public static List<IEntityBase> FindTargetsRound(IEntityBase owner, IEntityBase target, List<IEntityBase> list, int radius)
        {
            Vector3 centre = target.GetPosition();
            float r = radius * Unit;
            return list.FindAll(e => (e.GetPosition() - centre).sqrMagnitude <= r * r);
        }
    }
}
