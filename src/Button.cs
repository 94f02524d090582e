using UnityEngine;

public class Button : MonoBehaviour {
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Loads the scene named "gradeOne" by name; it must be in the build settings.
    /// </summary>
    public void goToGradeOne()
    {
        Application.LoadLevel("gradeOne");
    }
}
