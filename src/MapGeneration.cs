/*
 * Builds the map at Awake: a grid of background tiles with rare asteroids, then one sun, Mars,
 * Saturn, four repositioned black holes, a group of golden orbs and an asteroid belt, all placed
 * relative to four corner spawn points. The grid loop walks cells two units apart from (-20, -10).
 * Each cell rolls for an asteroid and always gets one background tile. mapInterestSpawn then picks
 * one corner for the sun and derives the black hole and orb corners from that same roll, so their
 * layout is tied together. Most placed objects go under map; the sun and golden orbs do not.
 */
using UnityEngine;

public class MapGeneration : MonoBehaviour
{
    public GameObject map;
    public GameObject AsteroidV1;
    public GameObject AsteroidV2;
    public GameObject BackGV1;
    public GameObject BackGV2;
    public GameObject BackGV3;
    public GameObject BackGV4;
    /// <summary>
    /// Grid dimensions in cells: x columns per row and y rows, each cell two units wide.
    /// </summary>
    public Vector2 terrainSize;
    Vector3 generatorPos;

    //Variables for special objects
    public GameObject[] Spawnpoints; //Corners
    public GameObject sun;
    public float sunRadius;
    public GameObject mars;
    public GameObject saturn;
    public GameObject[] blackHoles;
    public int goldenOrbAmount;
    public GameObject goldenorbPrefab;
    public GameObject[] asterBeltSpawns;
    public GameObject asterPrefab;
    
    void Awake()
    {
        generatorPos = new Vector3(-20, -10, 0);
        // Example: terrainSize (3, 2) visits x = -20, -18, -16 on row y = -10, then the same x
        // values on row y = -8.
        for (int y = 0; y < terrainSize.y; y++)
        {
            for (float x = 0; x < terrainSize.x; x++)
            {
                // Integer Range excludes its top: objectPercent runs 1 to 99, asteroidn 1 to 999,
                // and rotate 0 to 3 quarter turns.
                int objectPercent = Random.Range(1, 100);
                int asteroidn = Random.Range(1, 1000);
                int rotate = Random.Range(0, 4);

                // Rolls of 1, 2 and 3 place AsteroidV1.
                if (asteroidn < 4)
                {
                    Quaternion rot = Quaternion.Euler(0f, 0f, 90 * rotate);
                    // The generator's own rotation is left at the last cell's rot, and
                    // mapInterestSpawn later passes transform.rotation to its Instantiate calls.
                    transform.rotation = rot;
                    GameObject gameObj = Instantiate(AsteroidV1, generatorPos, rot);
                    gameObj.transform.parent = map.transform;
                }

                // Four exact rolls place AsteroidV2; a roll of 1 also met the test above, so that
                // cell gets both asteroid types.
                if (asteroidn == 420 || asteroidn == 69 || asteroidn == 323 || asteroidn == 1)
                {
                    Quaternion rot = Quaternion.Euler(0f, 0f, 90 * rotate);
                    transform.rotation = rot;
                    GameObject gameObj = Instantiate(AsteroidV2, generatorPos, rot);
                    gameObj.transform.parent = map.transform;
                }

                //Background Noise
                if (objectPercent > 0 && objectPercent < 25)
                {
                    // Bands: 1-24 BackGV1, 25-49 BackGV2, 50-75 BackGV3, 76-99 BackGV4, so every
                    // cell gets exactly one tile.
                    Quaternion rot = Quaternion.Euler(0f, 0f, 90 * rotate);
                    transform.rotation = rot;
                    GameObject gameObj = Instantiate(BackGV1, generatorPos, rot);
                    gameObj.transform.parent = map.transform;
                }
                else if (objectPercent >= 25 && objectPercent < 50)
                {
                    Quaternion rot = Quaternion.Euler(0f, 0f, 90 * rotate);
                    transform.rotation = rot;
                    GameObject gameObj = Instantiate(BackGV2, generatorPos, rot);
                    gameObj.transform.parent = map.transform;
                }
                else if (objectPercent >= 50 && objectPercent <= 75)
                {
                    Quaternion rot = Quaternion.Euler(0f, 0f, 90 * rotate);
                    transform.rotation = rot;
                    GameObject gameObj = Instantiate(BackGV3, generatorPos, rot);
                    gameObj.transform.parent = map.transform;
                }
                else if (objectPercent >= 75 && objectPercent <= 100)
                {
                    Quaternion rot = Quaternion.Euler(0f, 0f, 90 * rotate);
                    transform.rotation = rot;
                    GameObject gameObj = Instantiate(BackGV4, generatorPos, rot);
                    gameObj.transform.parent = map.transform;
                }

                // Step one column right; the row loop below resets x and moves up one row.
                generatorPos = new Vector3(generatorPos.x + 2, generatorPos.y, generatorPos.z);
            }
            generatorPos.x = -20;
            generatorPos.y += 2;
        }

        //Random Object Placement in Quadrants
        mapInterestSpawn();
    }

    void mapInterestSpawn()
    {
        // Gives 0 to 3, one of the four corners in Spawnpoints.
        int randomNum = Random.Range(0, 4);
        // Spawnpoints needs at least four entries, as randomNum indexes it directly.
        Instantiate(sun, Spawnpoints[randomNum].transform.position, transform.rotation);
        
        //Place Mar in a quadrant
        float xposMars;
        float yposMars;

        // Float Range includes both ends: Mars x lies between the corner x plus sunRadius and 90,
        // and y between the corner y plus sunRadius and 35.
        xposMars = Random.Range(Spawnpoints[randomNum].transform.position.x + sunRadius, 90);
        yposMars = Random.Range(Spawnpoints[randomNum].transform.position.y + sunRadius, 35);
        // Corners past 100 on an axis switch to a range on the far side: x from corner x minus
        // sunRadius to 110, y from corner y minus 100 to 140.
        if (Spawnpoints[randomNum].transform.position.x > 100) xposMars = Random.Range(Spawnpoints[randomNum].transform.position.x - sunRadius, 110);
        if (Spawnpoints[randomNum].transform.position.y > 100) yposMars = Random.Range(Spawnpoints[randomNum].transform.position.y - 100, 140);
        Vector3 MarsPos = new Vector3(xposMars, yposMars, 0);
        GameObject marsObj = Instantiate(mars, MarsPos, transform.rotation);
        marsObj.transform.parent = map.transform;

        //Place Saturn in a quadrant + 1
        float xposSaturn;
        float yposSaturn;

        xposSaturn = Random.Range(Spawnpoints[randomNum].transform.position.x + sunRadius, 90);
        // Saturn sits higher than Mars for low corners, with y from corner y plus 70 to 100; high
        // corners use their own ranges below.
        yposSaturn = Random.Range(Spawnpoints[randomNum].transform.position.y + 70, 100);
        if (Spawnpoints[randomNum].transform.position.x > 100) xposSaturn = Random.Range(Spawnpoints[randomNum].transform.position.x, 130);
        if (Spawnpoints[randomNum].transform.position.y > 100) yposSaturn = Random.Range(Spawnpoints[randomNum].transform.position.y - sunRadius, 130);
        Vector3 SaturnPos = new Vector3(xposSaturn, yposSaturn, 0);
        GameObject saturnObj = Instantiate(saturn, SaturnPos, transform.rotation);
        saturnObj.transform.parent = map.transform;

        //Place Black Holes + 2 quadrants
        int blackholeRandomNum;
        // Chooses the black hole corner: 3 maps to 1, 2 to 0, 1 to 3, and 0 to 2. blackHoles
        // needs 4 entries and Spawnpoints 4 for index 3.
        if (randomNum > 1) blackholeRandomNum = randomNum - 2;
        else if (randomNum == 1) blackholeRandomNum = 3;
        else blackholeRandomNum = randomNum + 2;

        float xposBlackhole;
        float yposBlackhole;
        //1
        xposBlackhole = Random.Range(Spawnpoints[blackholeRandomNum].transform.position.x + 10, 90);
        // The four objects in blackHoles are moved, not created, each with a fixed band on one
        // axis and a corner-relative range on the other.
        yposBlackhole = Random.Range(10f, 30f);
        if (Spawnpoints[blackholeRandomNum].transform.position.x > 100) xposBlackhole = Random.Range(Spawnpoints[blackholeRandomNum].transform.position.x - 10, 110);
        if (Spawnpoints[blackholeRandomNum].transform.position.y > 100) yposBlackhole = Random.Range(190f, 160f);
        blackHoles[0].transform.position = new Vector3(xposBlackhole, yposBlackhole, 0);
        //2
        xposBlackhole = Random.Range(Spawnpoints[blackholeRandomNum].transform.position.x + 10, 90);
        yposBlackhole = Random.Range(50f, 90f);
        if (Spawnpoints[blackholeRandomNum].transform.position.x > 100) xposBlackhole = Random.Range(Spawnpoints[blackholeRandomNum].transform.position.x - 10, 110);
        if (Spawnpoints[blackholeRandomNum].transform.position.y > 100) yposBlackhole = Random.Range(140f, 110f);
        blackHoles[1].transform.position = new Vector3(xposBlackhole, yposBlackhole, 0);
        //3
        yposBlackhole = Random.Range(Spawnpoints[blackholeRandomNum].transform.position.y + 10, 90);
        xposBlackhole = Random.Range(50f, 90f);
        if (Spawnpoints[blackholeRandomNum].transform.position.x > 100) xposBlackhole = Random.Range(140f, 110f);
        if (Spawnpoints[blackholeRandomNum].transform.position.y > 100) yposBlackhole = Random.Range(Spawnpoints[blackholeRandomNum].transform.position.y - 10, 110);
        blackHoles[2].transform.position = new Vector3(xposBlackhole, yposBlackhole, 0);
        //4
        xposBlackhole = Random.Range(10f, 30f);
        yposBlackhole = Random.Range(Spawnpoints[blackholeRandomNum].transform.position.y + 10, 90);
        if (Spawnpoints[blackholeRandomNum].transform.position.x > 100) xposBlackhole = Random.Range(190f, 160f);
        if (Spawnpoints[blackholeRandomNum].transform.position.y > 100) yposBlackhole = Random.Range(Spawnpoints[blackholeRandomNum].transform.position.y - 10, 110);
        blackHoles[3].transform.position = new Vector3(xposBlackhole, yposBlackhole, 0);

        //Golden Orbs + 1 Quadrant
        int orbQuad;
        // The orb quadrant is set from randomNum.
        if (randomNum == 3) orbQuad = 0;
        else if (randomNum == 2) orbQuad = 3;
        else orbQuad = randomNum + 1;

        // orbQuad is the next corner index, wrapping round: 0 to 1, 1 to 2, 2 to 3 and 3 to 0.
        Vector2 rangeX = new Vector2(0, 0);
        Vector2 rangeY = new Vector2(0, 0);

        // Each axis picks the lower or upper half of a 0 to 200 span by comparing the corner with
        // 100; a corner exactly at 100 matches neither test and keeps the 0 to 0 range.
        if (Spawnpoints[orbQuad].transform.position.x < 100)
        {
            rangeX.x = 0;
            rangeX.y = 100;
        }
        if (Spawnpoints[orbQuad].transform.position.x > 100)
        {
            rangeX.x = 100;
            rangeX.y = 200;
        }
        if(Spawnpoints[orbQuad].transform.position.y < 100)
        {
            rangeY.x = 0;
            rangeY.y = 100;
        }
        if (Spawnpoints[orbQuad].transform.position.y > 100)
        {
            rangeY.x = 100;
            rangeY.y = 200;
        }

        // All goldenOrbAmount orbs are scattered uniformly within the chosen 100 by 100 square and
        // set active.
        for(int i = 0; i < goldenOrbAmount; i++)
        {
            float xposOrb = Random.Range(rangeX.x, rangeX.y);
            float yposOrb = Random.Range(rangeY.x, rangeY.y);
            Vector3 orbPos = new Vector3(xposOrb, yposOrb, 0);
            GameObject newOrb = Instantiate(goldenorbPrefab, orbPos, transform.rotation);
            newOrb.SetActive(true);
        }

        //Asteroid Belt
        int randomAsterBelt = Random.Range(0, 3);
        // Integer Range(0, 3) picks index 0 to 2, so asterBeltSpawns needs at least three entries.
        GameObject asteroidBelt = Instantiate(asterPrefab, asterBeltSpawns[randomAsterBelt].transform.position, transform.rotation);
        asteroidBelt.transform.parent = map.transform;
    }
}
