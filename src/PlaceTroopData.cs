/*
 * Handles troop placement before battle. A short click on the map spawns the selected troop at the
 * hit point, and a click on a placed troop removes it. UI checks and charges gold and unit slots
 * for both. Every add or remove rebuilds TurnBase.player from placedTroops, so the two lists stay
 * in step.
 */
using System.Collections.Generic;
using UnityEngine;
using ZALVALIX;
using UnityEngine.EventSystems;

public class PlaceTroopData : Singleton<PlaceTroopData>
{

    [ReadOnly]
    public List<TroopData> placedTroops;

    public LayerMask mask;

    private Camera _Camera;
    public Camera Camera { get { return _Camera ?? (_Camera = Camera.main); } }

    float lastClickedTime;
    public float maxClickTime = 0.25f;

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Real time is used so game-speed changes to Time.timeScale do not stretch the click
            // window.
            lastClickedTime = Time.realtimeSinceStartup;
        }
        if (Input.GetMouseButtonUp(0) && SelectTroopData.currentTroop && !EventSystem.current.IsPointerOverGameObject())
        {
            float time = (Time.realtimeSinceStartup - lastClickedTime);

            // Releases held longer than maxClickTime, 0.25 s by default, count as holds rather
            // than clicks and place nothing.
            if(time > maxClickTime)
            {
                Debug.LogError("Time out");
                return;
            }

            PlaceTroop();
        }
    }

    public void PlaceTroop()
    {
        // Placement is only allowed while the map is unlocked and before the battle starts.
        if (Map.instance.locked.activeInHierarchy || TurnBase.instance.isBattleStarted) return;

        // IsPointerOverUIObject raycasts the UI directly, catching touches that
        // IsPointerOverGameObject() without a pointer id does not report.
        if (EventSystem.current.IsPointerOverGameObject() || IsPointerOverUIObject())
        {
            Debug.LogError("Hitting some ui element.");
            return;
        }
        RaycastHit hit;
        Ray ray = Camera.ScreenPointToRay(Input.mousePosition.set(nearClip: Camera.main.nearClipPlane));
        if (Physics.Raycast(ray, out hit, Mathf.Infinity, mask))
        {
            if (hit.collider.gameObject.layer == LayerMask.NameToLayer("UI"))
            {
                Debug.LogError("Hitting UI Layer, ignore");
                return;
            }

            if (hit.collider)
            {
                Debug.Log(LayerMask.NameToLayer("Troop") + ", " + hit.collider.gameObject.layer);
                // A hit counts as a troop only on the Troop layer; any other hit is a request to
                // place the selected troop.
                TroopData troop = hit.collider.gameObject.layer == LayerMask.NameToLayer("Troop") ? hit.collider.GetComponent<TroopData>() : null;

                if (troop)
                {
                    // UI.RemoveTroop runs this callback before refunding the troop's cost.
                    UI.instance.RemoveTroop(troop.data, () => RemoveTroop(troop));
                }
                else if (SelectTroopData.currentTroop)
                {
                    // UI.AddTroop runs the spawn callback only if the unit cap and gold allow it.
                    UI.instance.AddTroop(SelectTroopData.currentTroop.Troop.data, () => AddTroop(hit.point));
                }
            }
        }
    }

    bool IsPointerOverUIObject()
    {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        return results.Count > 0;
    }

    public void ClearAllTroops()
    {
        // Iterates backwards because each callback removes the entry at index i from placedTroops.
        // The callback runs synchronously inside UI.RemoveTroop, so i still points at the right
        // troop when it runs.
        for (int i = placedTroops.Count - 1; i >= 0; i--)
        {
            UI.instance.RemoveTroop(placedTroops[i].data, () => RemoveTroop(placedTroops[i]));
        }
        placedTroops.Clear();
        TurnBase.instance.Register(ref TurnBase.instance.player, placedTroops);
    }

    private void RemoveTroop(TroopData troop)
    {
        placedTroops.Remove(troop);
        TurnBase.instance.Register(ref TurnBase.instance.player, placedTroops);
        Audio.Play(AudioList.Btn);
        Destroy(troop.gameObject);
    }

    private void AddTroop(Vector3 position)
    {
        TroopData troop = Instantiate(SelectTroopData.currentTroop.Troop, position, Quaternion.identity);
        troop.LoadTeam(TroopData.Team.Player);
        placedTroops.Add(troop);
        Audio.Play(AudioList.Btn);
        TurnBase.instance.Register(ref TurnBase.instance.player, placedTroops);
    }
}
