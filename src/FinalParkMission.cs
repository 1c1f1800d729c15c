using UnityEngine;

/// <summary>
/// Marks a level's final parking place; BusRoadInfo keeps a reference to the current one.
/// </summary>
public class FinalParkMission : MonoBehaviour
{
}
