/*
 * Spawns asteroid prefabs one at a time at a point `radius` units to the right of this object,
 * until `maxAsteroids` exist. Each spawn waits a random delay between `maxmin.x` and `maxmin.y`
 * seconds. Every frame, all spawned asteroids orbit this object's position about the z axis.
 */
using System.Collections.Generic;
using UnityEngine;

public class AstBelt : MonoBehaviour
{
    public int maxAsteroids;
    public GameObject asteroidPrefab;
    public int radius;
    public List<GameObject> asterArray = new List<GameObject>();
    Vector3 startPos;
    public float rotationSpeed;
    float randompm;
    public Vector2 maxmin;

    // Start is called before the first frame update
    void Start()
    {
        startPos = new Vector3(transform.position.x + radius,transform.position.y,transform.position.z);

        createAsteroids();

    }

    // Update is called once per frame
    void Update()
    {
        for(int i = 0; i < asterArray.Count; i++)
        {
            asterArray[i].transform.RotateAround(transform.position, new Vector3(0, 0, 1), rotationSpeed*Time.deltaTime);
            // RotateAround keeps the distance only approximately, so each asteroid is pulled back
            // onto the circle of exactly `radius` every frame.
            asterArray[i].transform.position = (asterArray[i].transform.position - transform.position).normalized * radius + transform.position;
        }

    }

    void createAsteroids()
    {
        // The method reschedules itself after each spawn and stops once the list reaches
        // maxAsteroids.
        if(asterArray.Count < maxAsteroids)
        {  
            randompm = Random.Range(maxmin.x,maxmin.y);
            asterArray.Add(Instantiate(asteroidPrefab,startPos, transform.rotation));
            Invoke("createAsteroids", randompm);
        }                                   
    }
}
