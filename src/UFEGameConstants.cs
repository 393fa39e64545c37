using UnityEngine;

public class UFEGameConstants : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The number is saved in PlayerPrefs under "Knockout#", so it lasts between sessions.
	/// </summary>
	public static void setKnockoutMatchNumber(int matchNo)
	{
		PlayerPrefs.SetInt("Knockout#", matchNo);

	}





    public static int getKnockoutMatchNumber()
    {
        
        // If nothing has been saved yet, this returns 0.
        return PlayerPrefs.GetInt( "Knockout#", 0);
    }

}
