
namespace Civil.Modules.Battle.Misc
{
    /// <summary>
    /// Troop model data the battle reads straight from the troop table.
    /// </summary>
    public static class TroopsData
    {
        /// <summary>The troop's radius in world units (the table gives hundredths); 1 for a troop the table lacks.</summary>
        public static float GetTroopRadius(int troopBaseId)
        {
            TroopData row = DATA.GetItemInFileById("troop", troopBaseId) as TroopData;
            return row == null ? 1f : row.radius / 100f;
        }
    }
}
