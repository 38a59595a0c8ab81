using UnityEngine;

public class BikeRestart : MonoBehaviour 
{  
    public GameObject restartPanel;

	// Use this for initialization
	void Start () 
    {
        restartPanel.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Any collision except with an object tagged traffic shows the restart panel.
    /// </summary>
    void OnCollisionEnter(Collision target)
    {
        if(target.gameObject.tag != "traffic")
        {
            restartPanel.SetActive(true);
        }
    }

}
