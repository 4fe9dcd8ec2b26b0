using UnityEngine;

public class SetActiveFalse : MonoBehaviour
{
    private void Awake()
    {
        this.gameObject.SetActive(false);
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
