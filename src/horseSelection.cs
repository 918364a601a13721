/*
 * Runs a vehicle selection screen with six entries, indexed 0 to 5 by the static count, where the
 * player steps through entries with left and right arrow colliders. Each step swaps the preview
 * texture and, for indices 3 to 5, shows a lock, buy button and price unless a matching
 * PlayerPrefs purchased flag is 1. The purchase methods deduct from the "points" balance in
 * PlayerPrefs and set that flag. Btn_OK closes the not-enough-money panel that a failed purchase
 * opens. Clicking next saves the index under "index" and loads the level selection scene; back
 * loads the previous scene.
 */
using UnityEngine;

public class horseSelection : MonoBehaviour {
    /// <summary>
    /// Arrow colliders, the preview object whose first material gets the textures, and lock icons
    /// for indices 3, 4 and 5.
    /// </summary>
    public GameObject left,right,truck,lock4,lock5,lock6;
    /// <summary>
    /// buy4 to buy6 pair with indices 3 to 5, price is the shared price panel, and cash is the
    /// panel shown when a purchase fails.
    /// </summary>
    public GameObject next,back,buy4,buy5,buy6,price,cash,model;

    /// <summary>
    /// Index 0 shows texture6 and indices 1 to 5 show texture1 to texture5, so the numbers in these
    /// names are offset from count.
    /// </summary>
    public Texture texture1,texture2,texture3,texture4,texture5,texture6;
    public GameObject[] horses;
    /// <summary>
    /// price4 to price6 are blank unless their locked entry is on screen; points shows the stored
    /// balance.
    /// </summary>
    public TextMesh price4,price5,price6,points;
    /// <summary>
    /// Static, so it is shared by every instance and outlives scene loads; Start resets it to 0 and
    /// Update clamps it to 0..5.
    /// </summary>
    public static int count;
    /// <summary>
    /// Holds the index from before the latest arrow step.
    /// </summary>
    public static int curr_index;
    RaycastHit hit; 
    /// <summary>
    /// Result of this frame's raycast from the mouse position.
    /// </summary>
    public bool check;
    /// <summary>
    /// Derived in Start as the time scale divided by factor; with a time scale of 1 and factor 4
    /// this is 0.25.
    /// </summary>
    float slowMotionTimeScale;
    float factor = 4f;
	// Use this for initialization
	void Start () {
        // Starts on index 0, which is why the next line shows texture6, the index 0 texture.
        count = 0;
        truck.renderer.materials[0].mainTexture = texture6;
        price4.text = string.Empty;
        price5.text = string.Empty;
        price6.text = string.Empty;
        // GetInt returns 0 for a missing key, so a first run is seeded with 50 points; a stored
        // balance of exactly 0 is also raised to 50.
        if (PlayerPrefs.GetInt("points") == 0)
        {
            PlayerPrefs.SetInt("points", 50);
        }
        slowMotionTimeScale = Time.timeScale / factor;
	}
	
	// Update is called once per frame
	void Update () {
        // Rewritten every frame, so a purchase shows up in the label without any extra call.
        points.text = "Money:$ " + PlayerPrefs.GetInt("points").ToString();
        // Clamping runs before the raycast, so the click handling below always starts from an
        // index within 0..5.
        if (count < 0)
        {
            count = 0;
        }
        if (count > 5)
        {
            count = 5;
            
        }

        // An inactive arrow's collider cannot be hit by the raycast, so at index 0 left cannot be
        // clicked and at index 5 right cannot.
        if (count == 0)
        {
            left.SetActive(false);
        }
        if (count == 5)
        {
            right.SetActive(false);
        }
        if (count > 0)
        {
            left.SetActive(true);
        }
        if (count < 5)
        {
            right.SetActive(true);
        }


        // Casts from the main camera through the cursor; Camera.main needs a camera tagged
        // MainCamera in the scene.
        check = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);
        // Acts only on the frame the button goes down, so holding it steps just once.
        if (check && Input.GetMouseButtonDown(0))
        {
            Debug.Log("left");
            // Steps one index down, then rebuilds the view for the new index; every branch sets
            // all three locks, buy buttons and price labels so nothing from the previous entry
            // remains.
            if (hit.collider.name == "left")
            {
             
                curr_index = count;
                Debug.Log("Value of count before: " + count);
                count--;
                Debug.Log("Value of count after: " + count);
                // For example, pressing left at index 4 gives 3: texture3 is shown and the
                // purchased4 flag decides between the open view and the $200 locked view.
                if (count == 3)
                {
                    truck.renderer.materials[0].mainTexture = texture3;
                    // The flag is written by purchase_Truck4; a missing key reads as 0, so index 3
                    // is locked by default.
                    if (PlayerPrefs.GetInt("purchased4") == 1)
                    {
                        // Owned: the Next collider is re-enabled and all purchase UI is hidden so
                        // this entry can be chosen.
                        next.GetComponent<BoxCollider>().enabled = true;
                        price.SetActive(false);
                        lock4.SetActive(false);
                        buy4.SetActive(false);
                        price4.text = string.Empty;
                        price5.text = string.Empty;
                        lock5.SetActive(false);
                        buy5.SetActive(false);
                        price6.text = string.Empty;
                        lock6.SetActive(false);
                        buy6.SetActive(false);

                    }
                    else
                    {
                        // Not owned: disabling only Next's collider keeps it visible but
                        // unclickable until purchase_Truck4 succeeds.
                        next.GetComponent<BoxCollider>().enabled = false;
                        price.SetActive(true);
                        lock4.SetActive(true);
                        buy4.SetActive(true);
                        price4.text = "$200";
                        price5.text = string.Empty;
                        lock5.SetActive(false);
                        buy5.SetActive(false);
                        price6.text = string.Empty;
                        lock6.SetActive(false);
                        buy6.SetActive(false);

                    }
                }

                else if (count == 4)
                {
                    truck.renderer.materials[0].mainTexture = texture4;
                    // Index 4 follows the same pattern with the purchased5 flag and a $300 price.
                    if (PlayerPrefs.GetInt("purchased5") == 1)
                    {
                        next.GetComponent<BoxCollider>().enabled = true;
                        price.SetActive(false);
                        lock5.SetActive(false);
                        buy5.SetActive(false);
                        price4.text = string.Empty;
                        price5.text = string.Empty;
                        lock4.SetActive(false);
                        buy4.SetActive(false);
                        lock6.SetActive(false);
                        buy6.SetActive(false);
                        price6.text = string.Empty;
                    }
                    else
                    {
                        // Locked index 4 shows lock5, buy5 and $300 and hides the index 3 and 5
                        // elements.
                        next.GetComponent<BoxCollider>().enabled = false;
                        price.SetActive(true);
                        lock5.SetActive(true);
                        buy5.SetActive(true);
                        price5.text = "$300";
                        price4.text = string.Empty;
                        lock4.SetActive(false);
                        buy4.SetActive(false);
                        price6.text = string.Empty;
                        lock6.SetActive(false);
                        buy6.SetActive(false);

                    }
                }

                else if (count == 5)
                {
                    truck.renderer.materials[0].mainTexture = texture5;
                    // Index 5 uses the purchased6 flag and a $500 price.
                    if (PlayerPrefs.GetInt("purchased6") == 1)
                    {
                        next.GetComponent<BoxCollider>().enabled = true;
                        price.SetActive(false);
                        lock6.SetActive(false);
                        buy6.SetActive(false);
                        price4.text = string.Empty;
                        price6.text = string.Empty;
                        lock4.SetActive(false);
                        buy4.SetActive(false);
                        lock5.SetActive(false);
                        buy5.SetActive(false);
                        price5.text = string.Empty;
                    }
                    else
                    {
                        // Locked index 5 shows lock6, buy6 and $500 and hides the index 3 and 4
                        // elements.
                        next.GetComponent<BoxCollider>().enabled = false;
                        price.SetActive(true);
                        lock6.SetActive(true);
                        buy6.SetActive(true);
                        price6.text = "$500";
                        price4.text = string.Empty;
                        lock4.SetActive(false);
                        buy4.SetActive(false);
                        price5.text = string.Empty;
                        lock5.SetActive(false);
                        buy5.SetActive(false);
                    }
                }
                

                else if (count == 0)
                {
                    // Indices 0 to 2 need no purchase: Next is enabled and every lock, buy button
                    // and price is cleared.
                    truck.renderer.materials[0].mainTexture = texture6;
                    price.SetActive(false);
                    next.GetComponent<BoxCollider>().enabled = true;
                    lock4.SetActive(false);
                    buy4.SetActive(false);
                    lock5.SetActive(false);
                    buy5.SetActive(false);
                    price5.text = string.Empty;
                    price4.text = string.Empty;
                    price6.text = string.Empty;
                    lock6.SetActive(false);
                    buy6.SetActive(false);
                }

                else if (count == 1)
                {
                    // Index 1 is free, showing texture1 with all purchase UI hidden.
                    truck.renderer.materials[0].mainTexture = texture1;
                    price.SetActive(false);
                    next.GetComponent<BoxCollider>().enabled = true;
                    lock4.SetActive(false);
                    buy4.SetActive(false);
                    lock5.SetActive(false);
                    buy5.SetActive(false);
                    price5.text = string.Empty;
                    price4.text = string.Empty;
                    lock6.SetActive(false);
                    buy6.SetActive(false);
                    price6.text = string.Empty;
                }

                else if (count == 2)
                {
                    // Index 2 is free, showing texture2 with all purchase UI hidden.
                    truck.renderer.materials[0].mainTexture = texture2;
                    price.SetActive(false);
                    next.GetComponent<BoxCollider>().enabled = true;
                    lock4.SetActive(false);
                    buy4.SetActive(false);
                    lock5.SetActive(false);
                    buy5.SetActive(false);
                    price5.text = string.Empty;
                    price4.text = string.Empty;
                    lock6.SetActive(false);
                    buy6.SetActive(false);
                    price6.text = string.Empty;
                }

            }

            // Mirrors the left branch one index up; for example, pressing right at index 2 gives
            // 3, which shows texture3 and, unless purchased4 is 1, the $200 locked view.
            if (hit.collider.name == "right")
            {
            
                curr_index = count;
                Debug.Log("Value of count before: " + count);
                count++;
                Debug.Log("Value of count after: " + count);
                if (count == 3)
                {
                    truck.renderer.materials[0].mainTexture = texture3;
                    if (PlayerPrefs.GetInt("purchased4") == 1)
                    {
                        next.GetComponent<BoxCollider>().enabled = true;
                        price.SetActive(false);
                        lock4.SetActive(false);
                        buy4.SetActive(false);
                        lock5.SetActive(false);
                        buy5.SetActive(false);
                        price5.text = string.Empty;
                        price4.text = string.Empty;
                        lock6.SetActive(false);
                        buy6.SetActive(false);
                        price6.text = string.Empty;
                    }
                    else
                    {
                        next.GetComponent<BoxCollider>().enabled = false;
                        price.SetActive(true);
                        lock4.SetActive(true);
                        buy4.SetActive(true);
                        lock5.SetActive(false);
                        buy5.SetActive(false);
                        price5.text = string.Empty;
                        price4.text = "$200";
                        lock6.SetActive(false);
                        buy6.SetActive(false);
                        price6.text = string.Empty;

                    }
                }

                else if (count == 4)
                {
                    // Index 4 after a right step uses the same purchased5 check as the left
                    // branch.
                    truck.renderer.materials[0].mainTexture = texture4;
                    if (PlayerPrefs.GetInt("purchased5") == 1)
                    {
                        next.GetComponent<BoxCollider>().enabled = true;
                        price.SetActive(false);
                        lock5.SetActive(false);
                        buy5.SetActive(false);
                        price5.text = string.Empty;
                        price4.text = string.Empty;
                        lock4.SetActive(false);
                        buy4.SetActive(false);
                        price6.text = string.Empty;
                        lock6.SetActive(false);
                        buy6.SetActive(false);
                    }
                    else
                    {
                        next.GetComponent<BoxCollider>().enabled = false;
                        price.SetActive(true);
                        lock5.SetActive(true);
                        buy5.SetActive(true);
                        price5.text = "$300";
                        price4.text = string.Empty;
                        lock4.SetActive(false);
                        buy4.SetActive(false);
                        price6.text = string.Empty;
                        lock6.SetActive(false);
                        buy6.SetActive(false);

                    }
                }

                else if (count == 5)
                {
                    // Index 5 after a right step uses the same purchased6 check as the left
                    // branch.
                    truck.renderer.materials[0].mainTexture = texture5;
                    if (PlayerPrefs.GetInt("purchased6") == 1)
                    {
                        next.GetComponent<BoxCollider>().enabled = true;
                        price.SetActive(false);
                        lock6.SetActive(false);
                        buy6.SetActive(false);
                        price4.text = string.Empty;
                        price6.text = string.Empty;
                        lock4.SetActive(false);
                        buy4.SetActive(false);
                        lock5.SetActive(false);
                        buy5.SetActive(false);
                        price5.text = string.Empty;
                    }
                    else
                    {
                        next.GetComponent<BoxCollider>().enabled = false;
                        price.SetActive(true);
                        lock6.SetActive(true);
                        buy6.SetActive(true);
                        price6.text = "$500";
                        price4.text = string.Empty;
                        lock4.SetActive(false);
                        buy4.SetActive(false);
                        price5.text = string.Empty;
                        lock5.SetActive(false);
                        buy5.SetActive(false);
                    }
                }

                else if (count == 0)
                {
                    // Index 0 in this branch mirrors the free-entry setup used for indices 1 and
                    // 2.
                    truck.renderer.materials[0].mainTexture = texture6;
                    price.SetActive(false);
                    next.GetComponent<BoxCollider>().enabled = true;
                    lock4.SetActive(false);
                    buy4.SetActive(false);
                    lock5.SetActive(false);
                    buy5.SetActive(false);
                    price5.text = string.Empty;
                    price4.text = string.Empty;
                    lock6.SetActive(false);
                    buy6.SetActive(false);
                    price6.text = string.Empty;
                }

                else if (count == 1)
                {
                    truck.renderer.materials[0].mainTexture = texture1;
                    price.SetActive(false);
                    next.GetComponent<BoxCollider>().enabled = true;
                    lock4.SetActive(false);
                    buy4.SetActive(false);
                    lock5.SetActive(false);
                    buy5.SetActive(false);
                    price5.text = string.Empty;
                    price4.text = string.Empty;
                    lock6.SetActive(false);
                    buy6.SetActive(false);
                    price6.text = string.Empty;
                }

                else if (count == 2)
                {
                    truck.renderer.materials[0].mainTexture = texture2;
                    price.SetActive(false);
                    next.GetComponent<BoxCollider>().enabled = true;
                    lock4.SetActive(false);
                    buy4.SetActive(false);
                    lock5.SetActive(false);
                    buy5.SetActive(false);
                    price5.text = string.Empty;
                    price4.text = string.Empty;
                    lock6.SetActive(false);
                    buy6.SetActive(false);
                    price6.text = string.Empty;
                }

            }
            // Loads the scene one build index below the current one.
            if (hit.collider.name == "back")
            {
                Application.LoadLevel(Application.loadedLevel - 1);
            }


            // The Next collider is enabled only on free or owned entries, so only those indices
            // are ever saved here.
            if (hit.collider.name == "next")
            {
                // The selection is stored as 0..5, the same index that picks the texture.
                PlayerPrefs.SetInt("index", count);
                Debug.Log("Index is: " + count);

                // Destroys every object in horses before the scene changes.
                for (int i = 0; i < horses.Length; i++)
                {
                    Destroy(horses[i]);
                }

                // Scene loaded by name, so it must be present in the build settings.
                Application.LoadLevel("LevelSelection");
            }
        }
    
	}

    /// <summary>
    /// Buys index 3 for 200 points; for example, 250 points leaves 50, saves it, sets purchased4 to
    /// 1 and unlocks Next at once.
    /// </summary>
    public void purchase_Truck4()
    {
        int val = PlayerPrefs.GetInt("points");
        if (val >= 200)
        {
            lock4.SetActive(false);
            next.GetComponent<BoxCollider>().enabled = true;
            val = val - 200;
            PlayerPrefs.SetInt("points", val);
            buy4.SetActive(false);
            price.SetActive(false);
            price4.text = string.Empty;
            PlayerPrefs.SetInt("purchased4", 1);

        }
        else
        {
            // Not enough points: the cash panel opens and the balance and flag are left as they
            // are.
            cash.SetActive(true);
            // Each view keeps at most one buy button active, so this chain hides whichever one is
            // on screen.
            if (buy4.activeSelf)
            {
                buy4.SetActive(false);
            }
            else if (buy5.activeSelf)
            {
                buy5.SetActive(false);
            }
            else if (buy6.activeSelf)
            {
                buy6.SetActive(false);
            }
            // Next, back and model stay hidden until Btn_OK brings them back.
            next.SetActive(false);
            back.SetActive(false);
            model.SetActive(false);

        }

    }

    /// <summary>
    /// Same as purchase_Truck4 for index 4 at 300 points, setting purchased5.
    /// </summary>
    public void purchase_Truck5()
    {
        int val = PlayerPrefs.GetInt("points");
        if (val >= 300)
        {
            lock5.SetActive(false);
            next.GetComponent<BoxCollider>().enabled = true;
            val = val - 300;
            PlayerPrefs.SetInt("points", val);
            buy5.SetActive(false);
            price.SetActive(false);
            price5.text = string.Empty;
            PlayerPrefs.SetInt("purchased5", 1);
        }
        else
        {
            cash.SetActive(true);

            if (buy4.activeSelf)
            {
                buy4.SetActive(false);
            }
            else if (buy5.activeSelf)
            {
                buy5.SetActive(false);
            }
            else if (buy6.activeSelf)
            {
                buy6.SetActive(false);
            }
            next.SetActive(false);
            back.SetActive(false);
            model.SetActive(false);
        }
    }

    /// <summary>
    /// Same as purchase_Truck4 for index 5 at 500 points, setting purchased6.
    /// </summary>
    public void purchase_Truck6()
    {
        int val = PlayerPrefs.GetInt("points");
        if (val >= 500)
        {
            lock6.SetActive(false);
            next.GetComponent<BoxCollider>().enabled = true;
            val = val - 500;
            PlayerPrefs.SetInt("points", val);
            buy6.SetActive(false);
            price.SetActive(false);
            price6.text = string.Empty;
            PlayerPrefs.SetInt("purchased6", 1);

        }
        else
        {
            cash.SetActive(true);
            if (buy4.activeSelf)
            {
                buy4.SetActive(false);
            }
            else if (buy5.activeSelf)
            {
                buy5.SetActive(false);
            }
            else if (buy6.activeSelf)
            {
                buy6.SetActive(false);
            }
            next.SetActive(false);
            back.SetActive(false);
            model.SetActive(false);

        }
        
    }

    /// <summary>
    /// Closes the cash panel and restores the buy button of the current index (3, 4 or 5) plus
    /// next, back and model.
    /// </summary>
    public void Btn_OK()
    {
        cash.SetActive(false);
        if (count == 3)
        {
            buy4.SetActive(true);
        }
        if (count == 4)
        {
            buy5.SetActive(true);
        }
        if (count == 5)
        {
            buy6.SetActive(true);
        }
        // Reactivating next leaves its BoxCollider disabled from the locked view, so Next stays
        // unclickable until a purchase succeeds.
        next.SetActive(true);
        back.SetActive(true);
        model.SetActive(true);
    }
}
