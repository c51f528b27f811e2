using Civil.Const;
using UnityEngine;

namespace Civil.Modules.Battle.Misc
{
    /// <summary>
    /// Helpers for troop models: the animation clip of a state, and the blue (own side) skin.
    /// </summary>
    public static class TroopUtil
    {
        public const string TexturePath = "Texture/Troop/";

        /// <summary>The clip name of an animation state: "idle", "move", "attack1", "attack2", "dead", "cheer" or "skill".</summary>
        public static string AnimName(AnimState state)
        {
            switch (state)
            {
                case AnimState.Idle1: case AnimState.IDLE: case AnimState.idle: return "idle";
                case AnimState.Run1: case AnimState.MOVE: case AnimState.move: return "move";
                case AnimState.Attack1: case AnimState.ATTACK: case AnimState.attack1: return "attack1";
                case AnimState.Attack2: case AnimState.ATTACK2: case AnimState.ATTACK3: case AnimState.attack2: return "attack2";
                case AnimState.Death1: case AnimState.Death2: case AnimState.DEAD: case AnimState.Die: case AnimState.dead: return "dead";
                case AnimState.Cheer: case AnimState.cheer: return "cheer";
                case AnimState.Skill: case AnimState.skill: return "skill";
                default: return state.ToString().ToLowerInvariant();
            }
        }

        /// <summary>Gives every renderer under the object the texture of that name.</summary>
        public static void ChangeToBlueColor(GameObject go, string textureName)
        {
            Texture2D texture = Resources.Load<Texture2D>(TexturePath + textureName);
            foreach (Renderer r in go.GetComponentsInChildren<Renderer>(true))
                foreach (Material m in r.materials)
                    m.mainTexture = texture;
        }
    }
}
