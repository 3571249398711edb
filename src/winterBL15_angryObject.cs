/*
 * Drives one enemy sprite whose texture comes from an asset bundle. After startLoad, Update polls
 * CheckTexture until the bundle is not busy and then creates a loader; LoaderEventHandler then
 * applies the atlas texture, plays the opening clip and registers with an optional clipping
 * object. OnWeaponStart fires a weapon under the camera while the sprite is in view and charges
 * the hit to the current level. SetDamage spawns a bang once and marks the object deleted, which
 * stops load handling and further removal, and OnDestroy unloads the bundle only if loading
 * finished. Pausing freezes both the animation and Update.
 */
using UnityEngine;

public class winterBL15_angryObject:MonoBehaviour {
    public GameObject _prefab_Weapon;
    public exSpriteAnimClip animationObject;
    public GameObject _prefab_Bang;
    public GameObject TextureLoaderPrefab;
    private GameObject clippincObj;

    /// <summary>
    /// Pausing also stops Update, including texture polling, until it is resumed.
    /// </summary>
    public void SetGamePause(bool flag){
        if(flag){
            gameObject.GetComponent<exSpriteAnimation>().Pause();
        }else{
            gameObject.GetComponent<exSpriteAnimation>().Resume();
        }
        isPause = flag;
    }

    public void SetClippincObj(GameObject obj){
        clippincObj = obj;
    }

    public void SetWeapon(GameObject weapon){
        _prefab_Weapon = weapon;
    }

    public void SetAnimationObject(exSpriteAnimClip obj){
        animationObject = obj;
    }

    public void SetBang(GameObject obj){
        _prefab_Bang = obj;
    }

    public void OnWeaponStart(){
        // Only fires while its x lies within half of camwidth of the camera x, in the view.
        if(gameObject.transform.position.x < Camera.main.transform.position.x - camwidth/2 || gameObject.transform.position.x > Camera.main.transform.position.x + camwidth/2){
            return;
        }
        GameObject go = Instantiate(_prefab_Weapon) as GameObject;
        // The integer bounds give a y of up to an eighth of the screen height either side of zero:
        // with camheight 768 this is Random.Range(-96, 96), so -96 to 95.
        int randY = Random.Range(-(int)camheight/8, (int)camheight/8);
        go.transform.position = new Vector3(gameObject.transform.position.x, randY, Camera.main.transform.position.z + 5f);
        // Parenting to the camera keeps the weapon moving with the view, and its z is five units
        // ahead of the camera.
        go.transform.parent = Camera.main.transform;
        // On level 15 each shot costs the fox a life through the main controller's foxLifes
        // setter, while on level 10 it is reported as an attack instead.
        if(Application.loadedLevelName == "winter_bonus-level-15"){
            winterBL15_main main1 = (winterBL15_main) FindObjectOfType(typeof(winterBL15_main));
            main1.foxLifes--;
        }else if(Application.loadedLevelName == "winter_bonus-level-10"){
            GameCompleteController.addAttack(null);
        }
    }

    public void OnStartHide(){
        iTween.MoveBy(gameObject, iTween.Hash("time", 0.25f, "islocal", true, "y", -250, "easetype", iTween.EaseType.linear));
    }

    float camheight;
    float camwidth;
    /// <summary>
    /// Screen size in world units comes from the orthographic camera: a size of 384 gives camheight
    /// 768, and an aspect of 4/3 gives camwidth 1024.
    /// </summary>
    void Awake(){
        camheight = 2f * Camera.main.orthographicSize;
        camwidth = camheight * Camera.main.aspect;
    }

    private string bundleName;
    public void SetBundleName(string val){
        bundleName = val;
    }
    private string AtlasName;
    public void SetAtlasName(string val){
        AtlasName = val;
    }
    /// <summary>
    /// Loading waits until this is called, and CheckTexture only swaps placeholders before then.
    /// </summary>
    public void startLoad(){
        loadingCanStart = true;
    }

    BundleStreemLoader loader;
    private bool isDelete = false;
    private bool isLoaded = false;
    private bool isPause = false;
    /// <summary>
    /// Runs once per loader because it unsubscribes itself; if the object was removed in the
    /// meantime it leaves the sprite untouched.
    /// </summary>
    private void LoaderEventHandler(object sender, LoaderEventArgs e){
        if(isDelete)
            return;
        (sender as BundleStreemLoader).ON_LOAD -= LoaderEventHandler;
        if(Application.loadedLevelName == "winter_bonus-level-15"){
            gameObject.GetComponent<exSpriteAnimation>().Play("start_speed");
        }else{
            gameObject.GetComponent<exSpriteAnimation>().Play("start");
        }
        GetComponent<Renderer>().material.mainTexture = e.LoadedBundle.Load(AtlasName) as Texture2D;
        GetComponent<Renderer>().material.shader = BundleStreemLoader.shader;
        gameObject.SetActive(true);
        if(clippincObj != null){
            exClipping g = clippincObj.GetComponent<exClipping>();
            exPlane p1 = gameObject.GetComponent<exPlane>();
            g.AddPlane(p1);
            // The material is added to the clipping list so that it is clipped together with the
            // plane added just before.
            g.clipMaterialList.Add(GetComponent<Renderer>().material);
        }
        isLoaded = true;
    }

    void Start () {
        if(animationObject != null){
            gameObject.GetComponent<exSpriteAnimation>().AddAnimation(animationObject);
        }
    }

    /// <summary>
    /// The amount is not used, so any damage removes the object.
    /// </summary>
    public void SetDamage(float demage){
        RemoveObject();
    }

    /// <summary>
    /// Guarded by isDelete so the bang and the level-10 notice happen at most once. The bang sits
    /// half the sprite height above the pivot, under the same parent.
    /// </summary>
    private void RemoveObject(){
        if(isDelete){
            return;
        }
        GameObject bang = Instantiate(_prefab_Bang) as GameObject;
        bang.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + gameObject.GetComponent<exSprite>().height/2f, gameObject.transform.position.z);
        bang.transform.parent = gameObject.transform.parent;
        if(Application.loadedLevelName == "winter_bonus-level-10"){
            GameObject gm = GameObject.Find("Main");
            gm.GetComponent<winterBL10_angreeCreator>().AngryDestroy(gameObject);
        }
        isDelete = true;
    }

    private void CheckTexture() {
        // While the load is pending, an empty material gets the shared alpha texture each frame as
        // a placeholder.
        if(textureStartedLoading && GetComponent<Renderer>().material.mainTexture == null){
            GetComponent<Renderer>().material.mainTexture = BundleStreemLoader.alphaTexture;
        }
        if(!loadingCanStart){
            return;
        }
        if (textureStartedLoading){
            return;
        }
        // When another load holds this bundle the check repeats on the next frame, and
        // textureStartedLoading ensures only one loader is ever made.
        if (!BundleStreemLoader.textureIsBusy(bundleName)){
            textureStartedLoading = true;
            loader = (Instantiate(TextureLoaderPrefab) as GameObject).GetComponent<BundleStreemLoader>();
            loader.ON_LOAD += LoaderEventHandler;
            loader.LoadTexture(bundleName);
        } else{
        }
    }

    private bool textureStartedLoading = false;
    private bool loadingCanStart = false;
    void Update () {
        if(isPause){
            return ;
        }
        CheckTexture();
        if(isDelete){
            return;
        }
        if(Application.loadedLevelName != "winter_bonus-level-15"){
            return;
        }
        // On level 15, an object whose right edge has crossed left of -camwidth/2 is marked
        // deleted, which blocks later removal and load handling.
        float right = gameObject.transform.position.x + gameObject.GetComponent<exSprite>().width/2f;
        if(right <= -camwidth/2f){
            isDelete = true;
        }
    }

    void OnDestroy(){
        // An object destroyed without passing through RemoveObject still notifies the level-10
        // creator, once.
        if(Application.loadedLevelName == "winter_bonus-level-10" && !isDelete){
            GameObject gm = GameObject.Find("Main").gameObject;
            if(gm != null){
                gm.GetComponent<winterBL10_angreeCreator>().AngryDestroy(gameObject);
            }
            isDelete = true;
        }
        // Bundles are unloaded only if this object finished loading one.
        if(!isLoaded){
            return;
        }
        BundleStreemLoader.unloadBundles(bundleName);
    }
}
