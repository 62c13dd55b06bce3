/*
 * Reuses prefab instances instead of creating and destroying them. A lazily made singleton keeps,
 * per prefab, a queue of inactive instances and a count of all instances created; preLoad fills
 * queues up front, PoolInstantiate takes a queued instance or makes a new one, and returnToPool
 * hides an instance and queues it again. Each instance carries a PooledGameObject that knows its
 * pool and prefab key and receives NewlyInstantiated, Renew and Cleanup at creation, reuse and
 * return. All instances live under one cache object.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameObjectPool
{
	//cannot be seen in the main game camera
	public static Vector3 OFFSCREEN = new Vector3(9999f, 9999f,9999f);
	public static string CACHE_FOLDER_GO_NAME = "!! GAME OBJECT CACHE";
	
	/// <summary>
	/// Created by the constructor, which runs only on the first Instance access, so there is a
	/// single cache object.
	/// </summary>
	static GameObject cacheFolder;
	
	//created on first access through Instance
	static GameObjectPool instance = null;
	
	/*
	* Key: Prefab game object (possibly of varying types)
	* Value: Queue of spot available (inactive) objects
	*/

     protected static Dictionary<GameObject, Queue<PooledGameObject>> goPool = new Dictionary<GameObject, Queue<PooledGameObject>>();

    /*
     * Key: Prefab game object (possibly of varying types)
     * Value: Number of each object instantiated currently
     */
    protected static Dictionary<GameObject, int> goPoolSizes = new Dictionary<GameObject, int>();

    //How many of each prefab to pre load 
    //<prefab, number to pre load>
    private static Dictionary<GameObject, int> prefabPreLoadMap =
        new Dictionary<GameObject, int>()
        {
            {Resources.Load("Prefabs/GotHit") as GameObject, 10},
            {Resources.Load("Prefabs/Coin") as GameObject, 20}
        };

    /// <summary>
    /// Only silences the per-instance log line while preLoad runs.
    /// </summary>
    private bool preLoading = false;

    protected GameObjectPool()
    {
        cacheFolder = new GameObject(CACHE_FOLDER_GO_NAME);
    }

    #region Accessors
    public static GameObjectPool Instance
    {
        get
        {
            if (instance == null)
                instance = new GameObjectPool();
            return instance;
        }
    }

    /*
     * key: prefab game object
     * value: num to pre load
     * //will ignore multiples of the same object
     */
    protected Dictionary<GameObject, int> getNumToPreLoadMap()
    {
        return new Dictionary<GameObject, int>();
    }
    #endregion
    #region Required functionality

    /* Load the game object pool up with assets
     * to pre-load.
     * This could take a while
     * 
     * Go through and instantiante x number of game objects
     * per pre-load key
     */
    public void preLoad()
    {
        preLoading = true;
        
        //Fill each GoPool with game objects of that of the corresponding key prefab, up to n game objects
        foreach (GameObject go in prefabPreLoadMap.Keys)
        {
            //add to the go Pool map

            //create the Queue to add
            Queue<PooledGameObject> goQueue = new Queue<PooledGameObject>();

            //fill the queue with enough PGO's 
            int numToPreload = 0;
            // Reading the count from the map being looped over means each prefab gets exactly its
            // listed number, e.g. 20 coins.
            prefabPreLoadMap.TryGetValue(go,out numToPreload);

            for (int i = 0; i < numToPreload; i++)
            {
                PooledGameObject pooledGO = instantiatePooledGameObject(go, OFFSCREEN,Quaternion.identity);
                goQueue.Enqueue(pooledGO);
                // The index is appended to the clone name, giving names like "Coin(Clone)0"
                // through "Coin(Clone)19".
                pooledGO.gameObject.name = pooledGO.gameObject.name + i;
            }
            //save the size of the go pool for this object


            goPoolSizes[go] = goQueue.Count;
            // Dictionary.Add throws if the prefab already has a queue, so preLoad must run once
            // and before any PoolInstantiate of these prefabs.
            goPool.Add(go,goQueue);

        }

        preLoading = false;

    }

    /*Instantiate the given prefab at the given position
     *However do not activate it. The caller is responsible
     * for activation 
     */
    private PooledGameObject instantiatePooledGameObject(GameObject prefab,
        Vector3 position, Quaternion rotation)
    {
        //instantiate the prefab at the given location
        GameObject goTemp = Object.Instantiate(prefab, position, rotation) as GameObject;

        //make sure it has a a pooled game object component
        PooledGameObject pGO = goTemp.GetComponent<PooledGameObject>();
        if (pGO == null)
        {
            // The added component is the base PooledGameObject, so the instance gets only its
            // default callbacks.
            pGO = goTemp.AddComponent<PooledGameObject>(); Debug.Log("Prefab: "+ prefab.name + " is missing PooledGameObject component. Added it automatically. It is likely that you want your own.");
        }

        //tell it that it came from me 
        pGO.myPool = this;

        //tell it what my key is
        pGO.myKey = prefab;

        //attach it to the cache folder
        
        pGO.gameObject.transform.parent = cacheFolder.transform;


        //call the PooledObject's new instantiation callback
        pGO.NewlyInstantiated();

        //turn it off -- this will hide it from showing up on the screen
        goTemp.SetActive(false);

        if(preLoading == false)
            Debug.Log("*" + prefab.name);

        //return the (inactive) GO
        return pGO;
    }


    /*
     * callee: grabs a game object already created
     */
    public GameObject PoolInstantiate(GameObject prefab,
        Vector3 position, Quaternion rotation)
    {
        //grab the queue
        //get the queue for this prefab, if it does not exist, create it
        Queue<PooledGameObject> goQueue = null;

        // A prefab never preloaded gets an empty queue here, so its first request always creates
        // an instance.
        if (!goPool.TryGetValue(prefab, out goQueue))
        {
            goQueue = new Queue<PooledGameObject>();
            goPool[prefab] = goQueue;
        }

        //grab an game object in it
        PooledGameObject pGO = null;
        // With 10 preloaded and all 10 in use the queue is empty: a new instance is made and the
        // size becomes 11, so its later return still fits under the cap.
        if (goQueue.Count == 0)
        {
            pGO = (instantiatePooledGameObject(prefab, position, rotation));

            //Update the pool size
            if (goPoolSizes.ContainsKey(prefab))
            {
                goPoolSizes[prefab]++;
            }
            else //it didn't exist, initialize it with one
            {
                goPoolSizes[prefab] = 1;
            }
        }
        else
        {
            // Dequeue hands out the instance that has been waiting longest.
            pGO = (goQueue.Dequeue());
        }
  
        //write in the position and rotation 
        pGO.gameObject.transform.position = position;
        // Position is set in world space but rotation relative to the instance's current parent.
        pGO.gameObject.transform.localRotation = rotation;

        //call back to pooled game object: for when it is recycled.
        pGO.Renew();

        //and reactivate it 
        pGO.gameObject.SetActive(true);

        //return it
        return pGO.gameObject;

    }

    //return the GO to the pool for re-use
    public void returnToPool(GameObject prefabKey, PooledGameObject pGO)
    {

        //simply re-queue it, adding more memory if needed.
        
        //get the queue
        Queue<PooledGameObject> goQueue = null;
        // The key must already have a queue and a size entry, which holds for any instance this
        // pool created. An instance is queued only while the queue holds fewer than were created:
        // with 10 created and 10 queued, a further return is hidden but not queued.
        goPool.TryGetValue(prefabKey, out goQueue);

        //check first that it's pool size is not too large
        if (goPool[prefabKey].Count < goPoolSizes[prefabKey])
        {
            //re-add it
            goQueue.Enqueue(pGO);
            
        }
        
        // Cleanup, hiding and reparenting happen whether or not the instance was queued.
        pGO.Cleanup();
        //hide it
        pGO.gameObject.SetActive(false);
        pGO.transform.parent = cacheFolder.transform;
    }
    
    #endregion

    #region Debug
    
    //callee: print all the keys in the cache
    public void printPoolInfo()
    {   
        // Each line shows free over created, e.g. "Coin : 15/20" means 5 coins are in use.
        string toReturn = "*** cache dump : " + goPool.Keys.Count + " keys **************************************************\n";
        foreach (GameObject go in goPool.Keys)
        {
            toReturn += go.name;
            toReturn += " : ";
            toReturn += goPool[go].Count;
            toReturn += "/";
            toReturn += goPoolSizes[go];
            toReturn += "\n";
        }
        Debug.Log(toReturn);
            
    }
    
    #endregion
}
