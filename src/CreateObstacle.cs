/*
 * Builds and tears down the play field. GenerateGamePlayComponent instantiates the background,
 * ground and ball, and for each game mode sets the background placement and texture, the grass
 * textures and the fences; in HoleInOne it also creates the clouds and balloons. LoadLevelObstacle
 * then reads one level's entry from LevelManager to position the ground and spawn obstacles and
 * stars. Awake publishes the instance and Start caches the managers and the cloud array, so both
 * must run before building, and building must come before loading a level. ClearGameElement and
 * ClearAll together remove what was created.
 */
using System.Collections.Generic;
using RTS;
using UnityEngine;

public class CreateObstacle : MonoBehaviour
{
    private Ray mray;
    private RaycastHit mhit;
    private int mObstacleCount;
    private float mfWindVelocity;
    private Vector3 mvplayAreaPos;
    public Material[] _marrGrassMat;
    public Texture2D _tHoleinOne;
    public Texture2D _tTimeTrials;
    public Texture2D _tExtraLife;
    public Texture2D _tGreenGrass;
    public Texture2D _tBlueGrass;
    public GameObject _goCube;
    public GameObject _goSphere;
    public GameObject _goCylinder;
    public GameObject _goCollectable1;
    public GameObject _goPlayAreaBg;
    public GameObject _goPlayGround;
    public GameObject _goBall;
    public GameObject _goBalloon1;
    public GameObject _goBalloon2;
    public GameObject _goGoalParticleEffect;
    public GameObject[] _gocloud;
    private GameObject[] mgoCloud;
    private GameObject mcube;
    private GameObject msphere;
    private GameObject mcylinder;
    private GameObject mObs;
    private GameObject mcollectable;
    private GameObject mplayAreaBg;
    private GameObject mplayGround;
    private GameObject mball;
    private GameObject mtouchScreen;
    private GameObject mgoBalloon1;
    private GameObject mgoBalloon2;
    private GameObject mgocloud1;
    private GameObject mgocloud2;
    private GameObject mselectedObs;
    private GameObject mgoHoleIndicator;
    private LevelManager _cs_levelManager;
    private GameManager _cs_gameManager;
    private BalloonMovement _csBalloonMovement1;
    private BalloonMovement _csBalloonMovement2;
    private bool mrun;
    /// <summary>
    /// mObstacleList and mCollectableList hold the level objects; mCreatedObjList holds the scene
    /// pieces that ClearGameElement destroys.
    /// </summary>
    private List<GameObject> mObstacleList = new List<GameObject>();
    private List<GameObject> mCollectableList = new List<GameObject>();
    private List<GameObject> mCreatedObjList = new List<GameObject>();
    public static CreateObstacle _createObstacle;
    public GameObject _Token1;
    public GameObject _Token2;
    public GameObject _Token3;
    public GameObject _Token4;
    public GameObject _Token5;

    private void Awake()
    {
        CreateObstacle._createObstacle = this;
    }

    private void Start()
    {
        this._cs_levelManager = LevelManager._CS_levelManager;
        this._cs_gameManager = GameManager._gameManager;
        // GenerateCloud writes into this array, so it must exist before a HoleInOne field is
        // built.
        this.mgoCloud = new GameObject[5];
    }

    public void ActiveToken()
    {
        // This skips PracticePage in step with GenerateGamePlayComponent, which only looks up the
        // tokens outside that scene.
        if (Application.loadedLevelName == "PracticePage")
            return;
        this._Token1.SetActive(true);
        this._Token2.SetActive(true);
        this._Token3.SetActive(true);
        this._Token4.SetActive(true);
        this._Token5.SetActive(true);
    }

    public void GenerateGamePlayComponent()
    {
        this.mplayAreaBg = Object.Instantiate<GameObject>(this._goPlayAreaBg);
        this.mCreatedObjList.Add(this.mplayAreaBg);
        this.mplayGround = Object.Instantiate<GameObject>(this._goPlayGround);
        this.mCreatedObjList.Add(this.mplayGround);
        // Find returns null when no child has the given name. The ground prefab must therefore
        // carry a HoleIndicator child and, outside PracticePage, children named 10 through 50;
        // otherwise .gameObject throws.
        this.mgoHoleIndicator = this.mplayGround.transform.Find("HoleIndicator").gameObject;
        if (Application.loadedLevelName != "PracticePage")
        {
            this._Token1 = this.mplayGround.transform.Find("10").gameObject;
            this._Token2 = this.mplayGround.transform.Find("20").gameObject;
            this._Token3 = this.mplayGround.transform.Find("30").gameObject;
            this._Token4 = this.mplayGround.transform.Find("40").gameObject;
            this._Token5 = this.mplayGround.transform.Find("50").gameObject;
        }
        // A mode that matches none of the branches still gets the ground and ball, but keeps the
        // prefab's background placement, texture and fence states.
        if (DataHandler.GetGameMode() == "HoleInOne")
        {
            this.GenerateCloud();
            this.mgoBalloon1 = Object.Instantiate<GameObject>(this._goBalloon1);
            this.mCreatedObjList.Add(this.mgoBalloon1);
            this.mgoBalloon2 = Object.Instantiate<GameObject>(this._goBalloon2);
            this.mCreatedObjList.Add(this.mgoBalloon2);
            this._csBalloonMovement1 = this.mgoBalloon1.GetComponent<BalloonMovement>();
            this._csBalloonMovement2 = this.mgoBalloon2.GetComponent<BalloonMovement>();
            this.mplayAreaBg.transform.position = new Vector3(0.0f, 44.3f, 71.4f);
            this.mplayAreaBg.transform.localScale = new Vector3(120f, 100f, 10f);
            // Renderer.material gives this renderer its own copy, so the texture change stays on
            // this background.
            this.mplayAreaBg.GetComponent<Renderer>().material.mainTexture = this._tHoleinOne;
            for (int index = 0; index < 6; ++index)
                this._marrGrassMat[index].mainTexture = this._tGreenGrass;
            this.mplayGround.transform.Find("fenceExtraLife").gameObject.SetActive(false);
            this.mplayGround.transform.Find("fenceHoleInOne").gameObject.SetActive(true);
        }
        else if (DataHandler.GetGameMode() == "ExtraLife")
        {
            this.mplayAreaBg.transform.position = new Vector3(0.0f, 28f, 61.4f);
            this.mplayAreaBg.transform.localScale = new Vector3(118f, 75f, 10f);
            this.mplayAreaBg.GetComponent<Renderer>().material.mainTexture = this._tExtraLife;
            for (int index = 0; index < 6; ++index)
                this._marrGrassMat[index].mainTexture = this._tGreenGrass;
            this.mplayGround.transform.Find("fenceHoleInOne").gameObject.SetActive(false);
            this.mplayGround.transform.Find("fenceExtraLife").gameObject.SetActive(true);
        }
        else if (DataHandler.GetGameMode() == "TimeTrials")
        {
            this.mplayAreaBg.transform.position = new Vector3(0.0f, 25f, 130f);
            this.mplayAreaBg.transform.localScale = new Vector3(175f, 125f, 10f);
            this.mplayAreaBg.GetComponent<Renderer>().material.mainTexture = this._tTimeTrials;
            for (int index = 0; index < 6; ++index)
                this._marrGrassMat[index].mainTexture = this._tBlueGrass;
            this.mplayGround.transform.Find("fenceHoleInOne").gameObject.SetActive(false);
            this.mplayGround.transform.Find("fenceExtraLife").gameObject.SetActive(false);
        }
        this.mball = Object.Instantiate<GameObject>(this._goBall);
        this.mCreatedObjList.Add(this.mball);
        // This mode-specific starting depth is stored so that each level load can place the
        // background relative to it.
        this.mvplayAreaPos = new Vector3(this.mplayAreaBg.transform.position.x, this.mplayAreaBg.transform.position.y, this.mplayAreaBg.transform.position.z);
    }

    private void Update()
    {
        // Pressing the button starts raycasting and releasing it stops it. If both happen in the
        // same frame, one raycast still runs.
        if (Input.GetMouseButtonDown(0) && !this.mrun)
            this.mrun = true;
        if (this.mrun)
        {
            this.mray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // While the button is held, this raycasts each frame and keeps the first "obstacle" it
            // hits. Nothing here clears mselectedObs, so later hits are ignored.
            if (Physics.Raycast(this.mray, out this.mhit) && this.mhit.collider != null && this.mselectedObs == null && this.mhit.collider.tag == "obstacle")
                this.mselectedObs = this.mhit.transform.gameObject;
        }
        if (!Input.GetMouseButtonUp(0))
            return;
        this.mrun = false;
    }

    public void LoadLevelObstacle(int levelNo)
    {
        // Fields are read from the level entry at levelNo, so the index must be inside _lvlNo or
        // the access throws.
        int obstacleCount = this._cs_gameManager._levelManager.GetComponent<LevelManager>()._lvlNo[levelNo].noOfObstacle.Length;
        int collectableCount = this._cs_gameManager._levelManager.GetComponent<LevelManager>()._lvlNo[levelNo].noOfCollectable.Length;
        this.mplayGround.transform.eulerAngles = this._cs_gameManager._levelManager.GetComponent<LevelManager>()._lvlNo[levelNo]._angleOfRotation;
        this.mplayGround.transform.position = this._cs_gameManager._levelManager.GetComponent<LevelManager>()._lvlNo[levelNo]._posOfGround;
        // Only z moves: the base z plus the ground z minus 14. In HoleInOne with the ground at z
        // 20, this gives 71.4 + 20 - 14 = 77.4. Because the base is kept in mvplayAreaPos,
        // repeated loads do not add up.
        this.mplayAreaBg.transform.position = new Vector3(this.mplayAreaBg.transform.position.x, this.mplayAreaBg.transform.position.y, this.mvplayAreaPos.z + this.mplayGround.transform.position.z - 14f);
        // The ground's z tilt from the level data doubles as the wind value, which getWindVelocity
        // returns and which steers the balloons.
        this.mfWindVelocity = this._cs_gameManager._levelManager.GetComponent<LevelManager>()._lvlNo[levelNo]._angleOfRotation.z;
        this.mgoHoleIndicator.SetActive(true);
        this.AnimationHoleArrow(this.mgoHoleIndicator, this.mplayGround.transform.position);
        for (int index = 0; index < obstacleCount; ++index)
        {
            int type = (int) this._cs_gameManager._levelManager.GetComponent<LevelManager>()._lvlNo[levelNo].noOfObstacle[index]._type;
            Vector3 rotation = this._cs_gameManager._levelManager.GetComponent<LevelManager>()._lvlNo[levelNo].noOfObstacle[index]._rotation;
            Vector3 scale = this._cs_gameManager._levelManager.GetComponent<LevelManager>()._lvlNo[levelNo].noOfObstacle[index]._scale;
            Vector3 pos = this._cs_gameManager._levelManager.GetComponent<LevelManager>()._lvlNo[levelNo].noOfObstacle[index]._pos;
            // Type 0 is a cube, 1 a cylinder and 2 a sphere.
            if (type == 0)
            {
                this.mObs = Object.Instantiate<GameObject>(this._goCube);
                this.mObs.GetComponent<Obstacle>().SetObstacleType(eObstacleType.eObstacleCube);
            }
            else if (type == 1)
            {
                this.mObs = Object.Instantiate<GameObject>(this._goCylinder);
                this.mObs.GetComponent<Obstacle>().SetObstacleType(eObstacleType.eObstacleCylinder);
            }
            else if (type == 2)
            {
                this.mObs = Object.Instantiate<GameObject>(this._goSphere);
                this.mObs.GetComponent<Obstacle>().SetObstacleType(eObstacleType.eObstacleSphere);
            }
            this.mObs.transform.position = pos;
            this.mObs.transform.eulerAngles = rotation;
            this.mObs.transform.localScale = scale;
            this.mObstacleList.Add(this.mObs);
        }
        for (int index = 0; index < collectableCount; ++index)
        {
            int collectable = (int) this._cs_gameManager._levelManager.GetComponent<LevelManager>()._lvlNo[levelNo].noOfCollectable[index]._eCtype;
            Vector3 cpos = this._cs_gameManager._levelManager.GetComponent<LevelManager>()._lvlNo[levelNo].noOfCollectable[index]._Cpos;
            // Type 0 spawns a star collectable.
            if (collectable == 0)
            {
                this.mcollectable = Object.Instantiate<GameObject>(this._goCollectable1);
                this.mcollectable.GetComponent<Collectable>().SetCollectableType(eCollectableType.Star);
            }
            this.mcollectable.transform.position = cpos;
            this.mCollectableList.Add(this.mcollectable);
        }
        // Balloons exist only in HoleInOne, so their movement is set only there.
        if (!(DataHandler.GetGameMode() == "HoleInOne"))
            return;
        this.SetBalloonMovement();
    }

    private void SetBalloonMovement()
    {
        // A tilt in [0, 10) sends both balloons left; anything else, such as -5 or 12, sends them
        // right. The integer Random.Range excludes its maximum, so Random.Range(1, 3) gives 1 or
        // 2.
        if (this.mfWindVelocity >= 0.0 && this.mfWindVelocity < 10.0)
        {
            this._csBalloonMovement1.SetPosition("MoveLeft", new Vector3(Random.Range(1, 3), Random.Range(-3, 0), Random.Range(0, 10)));
            this._csBalloonMovement2.SetPosition("MoveLeft", new Vector3(Random.Range(10, 20), Random.Range(0, 5), Random.Range(0, 20)));
        }
        else
        {
            this._csBalloonMovement1.SetPosition("MoveRight", new Vector3(Random.Range(-1, -3), Random.Range(-3, 0), Random.Range(0, 10)));
            this._csBalloonMovement2.SetPosition("MoveRight", new Vector3(Random.Range(-10, -20), Random.Range(0, 5), Random.Range(0, 20)));
        }
    }

    private void GenerateCloud()
    {
        int num = 0;
        while (num < 5)
        {
            // Random.Range(0, 2) picks prefab 0 or 1.
            this.mgoCloud[num] = Object.Instantiate<GameObject>(this._gocloud[Random.Range(0, 2)]);
            this.mCreatedObjList.Add(this.mgoCloud[num]);
            // The counter is declared outside the loop, so a lambda capturing it would see 5 once
            // the loop ends. This per-iteration copy keeps each callback on its own cloud.
            int timeNo = num;
            CallBack call = fun =>
            {
                CloudMovement1(this.mgoCloud[timeNo]);
            };
            // Each cloud heads to x 27, z -30 at a random height of 20 to 29, with start delays of
            // 0, 2.7, 5.4, 8.1 and 10.8. Its completion callback hands the cloud to
            // CloudMovement1.
            Animations.Move(this.mgoCloud[num], this.mgoCloud[num].transform.position, new Vector3(27f, Random.Range(20, 30), -30f), 15f, num * 2.7f, _EaseType.linear, -1, false, false, call);
            ++num;
        }
    }

    /// <summary>
    /// CloudMovement1 and CloudMovement2 call each other from their completion callbacks, so each
    /// cloud is given a new random height of 22 to 29 every time a move completes.
    /// </summary>
    private void CloudMovement1(GameObject obj1)
    {
        Animations.Move(obj1, obj1.transform.position, new Vector3(27f, Random.Range(22, 30), -30f), 15f, 0.1f, _EaseType.linear, 0, false, false, fun =>
        {
            CloudMovement2(obj1);
        });
    }

    private void CloudMovement2(GameObject obj2)
    {
        Animations.Move(obj2, obj2.transform.position, new Vector3(27f, Random.Range(22, 30), -30f), 15f, 0.1f, _EaseType.linear, 0, false, false, fun =>
        {
            CloudMovement1(obj2);
        });
    }

    private void AnimationHoleArrow(GameObject obj, Vector3 pos)
    {
        // The arrow is placed 23 units lower in z than the ground centre; for ground at (0, 0, 20)
        // that is (0, 2.5, -3). It then drops to height 0.5 while fading, and the move's
        // completion hides it.
        obj.transform.position = new Vector3(pos.x, 2.5f, -23f + pos.z);
        Animations.Fade(obj, 1f, 0.5f, 0.6f, 0.1f, _EaseType.linear, 2, false, false, null);
        Animations.Move(obj, new Vector3(pos.x, 2.5f, -23f + pos.z), new Vector3(pos.x, 0.5f, -23f + pos.z), 0.6f, 0.1f, _EaseType.linear, 2, false, false, fun => this.DisableArrow());
    }

    private void DisableArrow()
    {
        this.mgoHoleIndicator.SetActive(false);
    }

    public void GenerateObstacle(string type)
    {
        // This is counted on every call, including calls with unrecognised type strings that
        // create nothing.
        ++this.mObstacleCount;
        if (type == "Cube")
        {
            if (this.mcube == null)
            {
                this.mcube = Object.Instantiate<GameObject>(this._goCube);
                this.mcube.GetComponent<Obstacle>().SetObstacleType(eObstacleType.eObstacleCube);
                this.mObstacleList.Add(this.mcube);
            }
            // The field is cleared right after creation, so the null check above passes on each
            // call and every call adds a new cube to mObstacleList.
            this.mcube = null;
        }
        else if (type == "Cylinder")
        {
            if (this.mcylinder == null)
            {
                this.mcylinder = Object.Instantiate<GameObject>(this._goCylinder);
                this.mcylinder.GetComponent<Obstacle>().SetObstacleType(eObstacleType.eObstacleCylinder);
                this.mObstacleList.Add(this.mcylinder);
                Debug.Log("cylinder created");
            }
            this.mcylinder = null;
        }
        else
        {
            if (!(type == "Sphere"))
                return;
            if (this.msphere == null)
            {
                this.msphere = Object.Instantiate<GameObject>(this._goSphere);
                this.msphere.GetComponent<Obstacle>().SetObstacleType(eObstacleType.eObstacleSphere);
                this.mObstacleList.Add(this.msphere);
                Debug.Log("sphere created");
            }
            this.msphere = null;
        }
    }

    public float getWindVelocity()
    {
        return this.mfWindVelocity;
    }

    public void CreateParticleEffect()
    {
        // The effect spawns at its prefab's position and is not added to any list here.
        Object.Instantiate<GameObject>(this._goGoalParticleEffect);
    }

    public void ClearGameElement()
    {
        // Destroy takes effect at the end of the frame. Obstacles and collectables are not in this
        // list, so a full reset also needs ClearAll.
        foreach (GameObject mCreatedObj in this.mCreatedObjList)
            Object.Destroy(mCreatedObj);
        this.mCreatedObjList.Clear();
    }

    public void ClearAll()
    {
        // Objects are destroyed by tag rather than from the lists, so anything tagged obstacle or
        // collectable is removed, including objects not created here. An untagged prefab would
        // survive.
        this.mObstacleList.Clear();
        foreach (Object gameObject in GameObject.FindGameObjectsWithTag("obstacle"))
            Object.Destroy(gameObject);
        this.mCollectableList.Clear();
        foreach (Object gameObject in GameObject.FindGameObjectsWithTag("collectable"))
            Object.Destroy(gameObject);
    }
}
