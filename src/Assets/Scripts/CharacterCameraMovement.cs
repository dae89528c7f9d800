using UnityEngine;

public class CharacterCameraMovement : MonoBehaviour
{

    Vector3 firstPerson = new Vector3(0, 0.75f, -1.5f);
    Vector3 thirdPerson = new Vector3(0, 0.75f, 0.33f);
    /// <summary>
    /// True while the camera has the firstPerson offset and 80 field of view; each branch must
    /// change all three together.
    /// </summary>
    bool firstPersonBool;
    public GameObject gameCamera;
    public Camera myCamera;
    // Start is called before the first frame update
    void Start()
    {
        // Matches the else branch, so the first X press switches to thirdPerson.
        firstPersonBool = true;
        gameCamera.transform.localPosition = firstPerson;
        myCamera.fieldOfView = 80;
    }

    // Update is called once per frame
    void Update()
    {
        //if this button is pressed
        if (Input.GetKeyDown(KeyCode.X))
        {
            //play the following actions
            if (firstPersonBool)
            {
                firstPersonBool = false;
                gameCamera.transform.localPosition = thirdPerson;
                myCamera.fieldOfView = 65;
            }
            else
            {
                firstPersonBool = true;
                gameCamera.transform.localPosition = firstPerson;
                myCamera.fieldOfView = 80;
            }
        }

    }
}
