using UnityEngine;

public class DisableAnotherObject : MonoBehaviour
{
    public GameObject DisableObject;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Only hides DisableObject, and nothing here reactivates it. The tag match is case-sensitive.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            DisableObject.SetActive(false);
        }
    }
}
