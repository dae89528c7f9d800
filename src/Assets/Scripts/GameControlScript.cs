using UnityEngine;

public class GameControlScript : MonoBehaviour
{

    public GameObject stand;
    public float x;
    public int interval = 25, end = 5000;

    // Start is called before the first frame update
    void Start()
    {
        // Defaults give 400 copies, z -5000 to 4975; interval must be positive.
        for(int i= -end; i<end;i+=interval)
        {
            Instantiate(stand, new Vector3(x,stand.transform.position.y,i), stand.transform.rotation);
        }
    }
}
