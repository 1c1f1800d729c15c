/*
 * Builds a level in the editor by placing prefab copies, as children of this object, at points
 * drawn from the current LevelMap: one car start point, then a set number of get-on mission areas.
 * CreateLevel runs the start step first because mission points are filtered by their distance from
 * startPoint. SaveLevelInfo records the placed objects' poses into the TransformInfo fields and
 * list, and InstantiateLevel rebuilds missing objects from those records. availableMissionList is
 * shared: each step refills it, and a pick is removed once used so it is never placed twice.
 */
using UnityEngine;
using System.Collections.Generic;
using ExtensityMethodLibrary;

public class LevelCreator : MonoBehaviour
{		
	public Transform startPoint;
	public TransformInfo startPointInfo;
	public Transform finalPoint;
	public TransformInfo finalPointInfo;
	public float maxDistanceFarFromStartPoint;
	public LevelMap currentLevelMap;
	public LayerMask groundLayer;
	public float groundHeight = 0.05f;
	public int missionCount = 4;
	/// <summary>
	/// Holds the BusParkMission found inside each placed mission prefab. The prefab root is its
	/// parent transform, which is what gets destroyed, saved and rebuilt.
	/// </summary>
	public List<BusParkMission> motorGetOnAreaList = new List<BusParkMission>();
	public List<TransformInfo> missionPointInfo = new List<TransformInfo>();
	/// <summary>
	/// A copy of the filtered candidate list, taken before any pick is removed from
	/// availableMissionList.
	/// </summary>
	public List<MotorMissionPoint> tempAvailableMission = new List<MotorMissionPoint>();
	public List<MotorMissionPoint> availableMissionList = new List<MotorMissionPoint>();
	public List<MotorMissionPoint> allMissionList = new List<MotorMissionPoint>();
	public int groundDetectOffset = 1;
	public float parkAreaUpOffset = 0.05f;

	void Start ()
    {
    }
	
	void Update ()
    {
	
	}

    [ContextMenu("CreateLevel")]
    private void CreateLevel()
    {
        CreateCarStart();
        CreateMissionPoint();
    }

    [ContextMenu("CreateMissionPoint")]
    private void CreateMissionPoint()
    {
        // Old mission areas are cleared first, so they are already gone even when the count check
        // below returns early.
        ClearMissionPoints();
        MotorMissionPoint currentPoint = null;
        //取得可用的MissionPoint(排除掉與太靠近的點，和距離StartPoint假如最大要求的點)
        availableMissionList = currentLevelMap.GetAvailableMotorMissionPointList(currentLevelMap.motorMissionPointList, startPoint, maxDistanceFarFromStartPoint, 3f);
        tempAvailableMission.Clear();
        tempAvailableMission.AddRange(availableMissionList);
        // With fewer candidates than missionCount, no areas are placed.
        if (availableMissionList.Count < missionCount)
        {
            Debug.LogError("Error Not Enough MissionPoints");
            return;
        }
        for (int i = 0; i < missionCount; i++)
        {
            // The integer Random.Range excludes its upper bound, and Count*100 is a multiple of
            // Count, so the modulo gives every index the same chance. With 5 candidates, a draw
            // from 0..499 taken mod 5 yields 0..4.
            currentPoint = availableMissionList[Random.Range(0, availableMissionList.Count * 100) % availableMissionList.Count];
            GameObject newMissionObject = CreateMissionPoint(currentPoint, currentLevelMap.motorGetOnAreaPrefab, false);
            // This overwrites the height that CreateMissionPoint took from the ground, so every
            // area ends at y = groundHeight.
            SetGroundHeight(newMissionObject);
            BusParkMission newMission = newMissionObject.GetComponentInChildren<BusParkMission>();
            motorGetOnAreaList.Add(newMission);
            newMissionObject.transform.parent = this.transform;
            newMissionObject.name = "GetOnMission" + (i + 1);
            // Removing the pick means a later pass of the loop cannot choose the same point again.
            availableMissionList.Remove(currentPoint);
        }
    }

    [ContextMenu("CreateCarStart")]
    private void CreateCarStart()
    {
        ClearStartPoint();
        // A null reference point and float.MaxValue are passed here, so distance does not limit
        // the choice of start point.
        allMissionList = currentLevelMap.GetAvailableMotorMissionPointList(currentLevelMap.motorStartPointList, null, float.MaxValue, 0f);
        availableMissionList = new List<MotorMissionPoint>();
        availableMissionList.AddRange(allMissionList);
        MotorMissionPoint currentPoint = null;
        //取可用的StartPoint
        currentPoint = availableMissionList[Random.Range(0, availableMissionList.Count * 100) % availableMissionList.Count];
        startPoint = CreateMissionPoint(currentPoint, currentLevelMap.carStartPointPrefab, true).transform;
        // Naming the object after the prefab lets SaveLevelInfo find it again with FindChild.
        startPoint.name = currentLevelMap.carStartPointPrefab.name;
        startPoint.SetParent(transform);
        SetGroundHeight(startPoint.gameObject);
        availableMissionList.Remove(currentPoint);
        if (availableMissionList.Count > 0)
            currentPoint = availableMissionList[Random.Range(0, availableMissionList.Count * 100) % availableMissionList.Count];
    }

    [ContextMenu("ClearLevel")]
    private void ClearLevel()
    {
        ClearStartPoint();
        tempAvailableMission.Clear();
        availableMissionList.Clear();
        allMissionList.Clear();
        ClearMissionPoints();
    }

    private void ClearStartPoint()
    {
        if (startPoint != null)
        {
            startPoint.gameObject.DestroyObject();
        }
        if (finalPoint != null)
        {
            finalPoint.gameObject.DestroyObject();
        }
    }

    private void ClearMissionPoints()
    {
        for (int i = 0; i < motorGetOnAreaList.Count; i++)
        {
          if (motorGetOnAreaList[i] != null) 
          {
             motorGetOnAreaList[i].transform.parent.gameObject.DestroyObject();
          }
        }
        ExtensityMethod.ClearNullItem(ref motorGetOnAreaList);
    }

    /// <summary>
    /// Creates the prefab with the point's rotation. It takes its position either from the level
    /// map's park-area conversion or from the point itself, lifted to the ground plus the given
    /// offset.
    /// </summary>
    public GameObject CreateMissionPoint(MotorMissionPoint targetPoint, GameObject targetPrefab, bool useParkAreaPosition)
    {
        GameObject selfobject = Instantiate(targetPrefab);
        selfobject.transform.rotation = targetPoint.transform.rotation;
        if (useParkAreaPosition)
        {
            selfobject.transform.position = currentLevelMap.MissionPointPositionToParkAreaPosition(targetPoint);
        }
        else
        {
            selfobject.transform.position = targetPoint.transform.position;
            SetToGroundPosiiton(selfobject, parkAreaUpOffset);
        }
        return selfobject;
    }

    

    private void SetToGroundPosiiton(GameObject targetObject,float upOffset)
    {
        // An inactive GameObject's colliders take part in no physics query, so the object cannot
        // be found as its own ground while its position is worked out.
        targetObject.SetActive(false);
        targetObject.transform.position = (GetGroundPosition(targetObject.transform.position) + upOffset * Vector3.up);
        targetObject.SetActive(true);
    }
    [ContextMenu("SaveLevelInfo")]
    public void SaveLevelInfo()
    {
        
        if (startPoint == null)
        {
            // Used after a reload, when the reference is lost. It depends on the child still
            // having the prefab's name, as set when it was created.
            startPoint = transform.FindChild(currentLevelMap.carStartPointPrefab.name);
        }
        startPointInfo.SaveInfo(startPoint,false, true);
        if (finalPoint == null)
        {
            finalPoint = transform.FindChild(currentLevelMap.finalPointPrefab.name);
        }
        if (finalPoint != null)
        {
            finalPointInfo.SaveInfo(finalPoint,false, true);
        }
        else
        {
            finalPointInfo.Reset();
        }
        missionPointInfo.Clear();
         ExtensityMethod.ClearNullItem(ref motorGetOnAreaList);
         if (motorGetOnAreaList.Count < 1)
         {
             // true includes inactive children, so areas hidden by HideAllArea are still saved.
             motorGetOnAreaList.AddRange(transform.GetComponentsInChildren<BusParkMission>(true));
         }
        // Entry i of missionPointInfo comes from entry i of motorGetOnAreaList, and
        // InstantiateLevel pairs them again by that same index.
        for (int i = 0; i < motorGetOnAreaList.Count; i++)
        {
            Transform tranform = motorGetOnAreaList[i].transform.parent;
            TransformInfo newInfo = new TransformInfo();
            newInfo.position = tranform.position;
            newInfo.rotation = tranform.rotation.eulerAngles;
            missionPointInfo.Add(newInfo);
        }
    }

    [ContextMenu("InstantiateLevel")]
    public void InstantiateLevel()
    {
        //先取得startPoint 和finalPoint
        if (startPoint == null)
        {
            startPoint = InstantiateMissionPoint(startPointInfo, currentLevelMap.carStartPointPrefab).transform;
            startPoint.name = currentLevelMap.carStartPointPrefab.name;
        }
        else
        {
            startPointInfo.LoadInfo(startPoint);  
        }
        if (finalPoint == null)
        {
            // A saved position of exactly zero is read as having no final point.
            if (finalPointInfo.position != Vector3.zero)
            {
                finalPoint = InstantiateMissionPoint(finalPointInfo, currentLevelMap.finalPointPrefab).transform;
                finalPoint.name = currentLevelMap.finalPointPrefab.name;
            }
        }
        else
        {
            finalPointInfo.LoadInfo(finalPoint);
        }
        
        for (int i = 0; i < missionPointInfo.Count; i++)
        {
            // Only empty or destroyed slots are rebuilt. Areas that still exist are left where
            // they are and are not moved back to the saved pose.
            if (motorGetOnAreaList.Count <= i || motorGetOnAreaList[i] == null)
            {
                GameObject newPoint = InstantiateMissionPoint(missionPointInfo[i], currentLevelMap.motorGetOnAreaPrefab);
                SetGroundHeight(newPoint);
                BusParkMission newMission = newPoint.GetComponentInChildren<BusParkMission>();
                if (motorGetOnAreaList.Count <= i)
                {
                    motorGetOnAreaList.Add(newMission);
                }
                else
                {
                    motorGetOnAreaList[i] = newMission;
                }
                newPoint.name = "GetOnMission" + (i + 1);
            }

        }


    }

    private void SetGroundHeight(GameObject targetObject)
    {
        // Only the world y changes. With groundHeight 0.05, a point at (3, 1.2, -4) moves to (3,
        // 0.05, -4).
        targetObject.transform.position = new Vector3(targetObject.transform.position.x, groundHeight, targetObject.transform.position.z);
    }

    public GameObject InstantiateMissionPoint(TransformInfo targetInfo, GameObject targetPrefab)
    {
        GameObject selfobject = Instantiate(targetPrefab);
        selfobject.transform.parent = this.transform;
        selfobject.transform.rotation = Quaternion.Euler(targetInfo.rotation);
        selfobject.transform.position = targetInfo.position;
        SetToGroundPosiiton(selfobject, parkAreaUpOffset);
        return selfobject;
    }

    public Vector3 GetGroundPosition(Vector3 sourcePosition)
    {
        return SetGroundPosition.GetGroundPosition(sourcePosition, groundDetectOffset,groundLayer);
    }

    public void HideAllArea()
    {
        for (int i = 0; i < motorGetOnAreaList.Count; i++)
        {
            if (motorGetOnAreaList[i] != null)
            {
                // This deactivates the BusParkMission's own object, not the parent prefab root.
                motorGetOnAreaList[i].gameObject.SetActive(false);
            }
        }
    }
}
