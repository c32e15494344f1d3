/*
 * Builds the troop selection list when the scene starts. Every TroopData asset under
 * Resources/Troops is sorted by cost and given its sorted index as id. Each one then gets its own
 * copy of the template card under troopHandler, with the cheapest card selected. Refresh asks
 * every card to update its unlock overlay, and it runs again whenever a troop is unlocked.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ZALVALIX;

namespace AgeOfWar
{
    public class TroopManager : Singleton<TroopManager>
    {
        public RectTransform troopHandler;
        public SelectTroopData selectTroopData;
        [ReadOnly] public List<SelectTroopData> datas;

        public void LoadTroop()
        {
            var troops = Resources.LoadAll<TroopData>("Troops");
            // The template is hidden while copies are made, so each copy starts inactive and turns
            // on only after its troop and product are loaded.
            selectTroopData.gameObject.SetActive(false);
            // Ids follow cost order, so the cheapest troop gets id 0, and card unlock state and
            // the overlay rule depend on these ids.
            troops = troops.OrderBy(d => d.data.cost).ToArray();
            troops.forEach((troop, id) =>
            {
                troop.id = id;
                var data = Instantiate(selectTroopData, this.troopHandler);
                data.name = id.ToString();
                data.LoadTroop(troop);
                data.LoadProduct();
                data.gameObject.SetActive(true);
                datas.Add(data);
                if (id == 0) data.Select();
            });
            selectTroopData.gameObject.SetActive(true);
            Refresh();
            Debug.LogFormat("Loaded {0} troops", troops.Length);
        }
        public void Refresh()
        {
            datas.ForEach(d => d.RefreshBuyState());
        }
        void Start()
        {
            LoadTroop();
        }
    }
}
