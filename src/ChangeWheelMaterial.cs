/*
 * Repaints this object's renderer with one of four material pairs, matching the car type CarChange
 * selects, so all four wheels follow the chosen body.
 */
using UnityEngine;

public class ChangeWheelMaterial : MonoBehaviour {

    public Material classicRef;
    public Material classicWheel;

    public Material saloonRef;
    public Material saloonWheel;

    public Material muscleRef;
    public Material muscleWheel;

    public Material coupeRef;
    public Material coupeWheel;

    /// <summary>
    /// Scratch array reused by every select method; after a call it holds the array just assigned.
    /// </summary>
    Material[] mats = null; 

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void selectClassic()
    {
        // Renderer.materials returns a copy, so the slots are edited on that copy and assigned
        // back. The renderer needs at least two material slots: slot 0 gets the Ref material and
        // slot 1 the wheel material.
        mats = GetComponent<Renderer>().materials;
        mats[0] = classicRef;
        mats[1] = classicWheel;
        GetComponent<Renderer>().materials = mats;
    }

    public void selectMuscle()
    {
        mats = GetComponent<Renderer>().materials;
        mats[0] = muscleRef;
        mats[1] = muscleWheel;
        GetComponent<Renderer>().materials = mats;
    }

    public void selectCoupe()
    {

        mats = GetComponent<Renderer>().materials;
        mats[0] = coupeRef;
        mats[1] = coupeWheel;
        GetComponent<Renderer>().materials = mats;
    }

    public void selectSaloon()
    {
        mats = GetComponent<Renderer>().materials;
        mats[0] = saloonRef;
        mats[1] = saloonWheel;
        GetComponent<Renderer>().materials = mats;
    }

}
