/*
 * On Start, instantiates one random prefab from Collections under this object at a fixed world
 * position and records it in activeTiles.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChestOpen : MonoBehaviour
{
    public GameObject[] Collections;

    List<GameObject> activeTiles;

    int lastPrefabIndex = -1;

    public GameObject spawnPosition;

    private void Start()
    {
        activeTiles = new List<GameObject>();
        SpawnTile();
    }
    private void Update()
    {
        
    }
    public void SpawnTile(int prefabIndex = -1)
    {
        GameObject go = Instantiate(Collections[RandomPrefabIndex()]);
        go.transform.SetParent(transform);
        go.transform.position = new Vector3(600, 1000, 500);

        activeTiles.Add(go);
    }
    private int RandomPrefabIndex()
    {
        if (Collections.Length <= 1)
            return 0;
        // Starting from the previous index forces at least one draw. The loop repeats until a
        // different index comes up, so with two or more prefabs two consecutive picks never match.
        int randomIndex = lastPrefabIndex;
        while (randomIndex == lastPrefabIndex)
        {
            randomIndex = Random.Range(0, Collections.Length);
        }

        lastPrefabIndex = randomIndex;
        return randomIndex;

    }

}
