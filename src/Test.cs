using UnityEngine;

public class Test : MonoBehaviour {
    public GameObject testObject;

    // Start is called before the first frame update
    void Start() {
        
    }

    // Update is called once per frame
    void Update() {
        if (Input.GetKeyDown(KeyCode.Space)) {
            // Integer Random.Range excludes the max, so x spans -20 to 19 and z 0 to 29.
            var randomPos = new Vector3(Random.Range(-20, 20), Random.Range(-15, 15), Random.Range(0, 30));
            GameObject.Destroy(GameObject.Instantiate(testObject, randomPos, Quaternion.identity), 5);
        }
    }
}
