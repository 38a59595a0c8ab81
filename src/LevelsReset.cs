/*
 * Manages the map's markers: start points that each have two alternative child markers, the
 * mission points, and one cop car group. Start leaves one random child of each start point
 * showing, with every mission point and the cops off. startMission then enables the mission point,
 * and for some levels the cops, that belongs to the chosen level.
 */
using UnityEngine;

public class LevelsReset : MonoBehaviour
{
    public GameObject[] startPoints;
    public GameObject[] missionPoint;
    public GameObject copCars;
    

    void Start()
    {
        offAllStartPoints();
        onStartPoints();
        offAllMissionsPoints();
        copCars.SetActive(false);
    }

   
    void Update()
    {
        
    }

    public void offAllStartPoints()
    {   
        for(int i=0; i<startPoints.Length;i++)
        {
            // Only the two children are hidden; the start point objects themselves stay active.
            startPoints[i].transform.GetChild(0).gameObject.SetActive(false);
            startPoints[i].transform.GetChild(1).gameObject.SetActive(false);
        }
    }

    public void onStartPoints()
    {
        for(int i=0; i<startPoints.Length ;i++)
        {
            startPoints[i].SetActive(true);
        }
        for(int i=0; i<startPoints.Length;i++)
        {
            startPoints[i].transform.GetChild(0).gameObject.SetActive(false);
            startPoints[i].transform.GetChild(1).gameObject.SetActive(false);
            // Random.Range with int bounds excludes the maximum, so this yields 0 or 1, and each
            // start point shows one of its first two children, picked anew on every call.
            int randomPoint = UnityEngine.Random.Range(0,2);
            
                startPoints[i].transform.GetChild(randomPoint).gameObject.SetActive(true);
        } 
        
    }

    public void offAllMissionsPoints()
    {
        for( int i=0; i<missionPoint.Length;i++)
        {
            missionPoint[i].SetActive(false);
        }
    }

    /// <summary>
    /// Level IDs map to fixed mission point indices: 2→0, 3→2, 4→4, 5→6, 6→7, 7→9, 8→11, 9→12 and
    /// 10→14, so missionPoint needs at least 15 entries. Levels 3, 6 and 9 also enable copCars; 1
    /// does nothing, and other values match no case.
    /// </summary>
    public void startMission(int missionNumber)
    {
        Debug.Log("Mission");
        Debug.Log(missionNumber);
        switch(missionNumber)
        {
            case 1:
            Mission1();
            break;
            case 2:
            Mission2();
            break;
            case 3:
            Mission3();
            break;
            case 4:
            Mission4();
            break;
            case 5:
            Mission5();
            break;
            case 6:
            Mission6();
            break;
            case 7:
            Mission7();
            break;
            case 8:
            Mission8();
            break;
            case 9:
            Mission9();
            break;

             case 10:
            Mission10();
            break;
        }
    }

void Mission1()
{
    
}

public void onCollectRansomMission1()
{
    
}


void Mission2()
{
    missionPoint[0].SetActive(true);    
}

void Mission3()
{
    copCars.SetActive(true);
    missionPoint[2].SetActive(true);
}

void Mission4()
{
     missionPoint[4].SetActive(true);    
}

void Mission5()
{
    missionPoint[6].SetActive(true);
}

void Mission6()
{
    copCars.SetActive(true);
        missionPoint[7].SetActive(true); 
}

void Mission7()
{
    missionPoint[9].SetActive(true);
}

void Mission8()
{
    missionPoint[11].SetActive(true);
}

void Mission9()
{
    copCars.SetActive(true);
    missionPoint[12].SetActive(true);
}

void Mission10()
{
    missionPoint[14].SetActive(true);
}

}
