using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Level map camera: eases toward the selected point and moves along the linked paths with WASD.
/// </summary>
public class levelSelectScript : MonoBehaviour
{


    // the transform that the camera wants to look at
    public List<Vector3> target;

    public float speed;

    public TextMeshPro textLevelTitle;
    public TextMeshPro textLevelDescrip;

    public GameObject mapPoint;

    public GameObject levelLoader;

    public dataManager dataManager;

    public GameObject infoScreen;

    int current;


    public string fileLevelInfo;
    public List<string> levelNames;
    public List<string> levelDescrip;
    public List<Vector3> levelCoords;



    // Start is called before the first frame update
    void Start()
    {
        // make the camera teleport to height 5 just so it has a spot to the come onscreen from
        transform.position = new Vector3(transform.position.x, 5.0f, transform.position.z);


        dataManager.Load();
        Debug.Log(dataManager.worldObject.worldName);



        // doing this here because speed won't update if it's in the variable initializing
        speed = 50;

        levelNames = Enumerable.Range(0, dataManager.worldObject.items.Count).Select(x => dataManager.worldObject.items[x].displayName).ToList();
        levelDescrip = Enumerable.Range(0, dataManager.worldObject.items.Count).Select(x => dataManager.worldObject.items[x].description).ToList();
        levelCoords = Enumerable.Range(0, dataManager.worldObject.items.Count).Select(x => dataManager.worldObject.items[x].location).ToList();

        // target and levelCoords are the same list, so changing one changes the other.
        target = levelCoords;

        for (int i = 0; i <= levelCoords.Count - 1; i++)
        {
            
            GameObject point = Instantiate(mapPoint);
            point.GetComponent<mapPointScript>().index = i;
            point.transform.position = levelCoords[i];
            point.GetComponent<mapPointScript>().pointInfo = dataManager.worldObject.items[i];

            // Sets the text on every pass of the loop to the same item, index 0 at start; throws
            // if the world has no items.
            textLevelTitle.text = levelNames[current];
            textLevelDescrip.text = levelDescrip[current];
        }


        fileLevelInfo = "/Scripts/data/levels.json";
    }

    // Update is called once per frame
    void Update()
    {
        if (dataManager.worldObject.items[current].type == "level") { infoScreen.GetComponent<levelSelectInfoScreen>().targetDist = 45; }
        else if (dataManager.worldObject.items[current].type == "point") { infoScreen.GetComponent<levelSelectInfoScreen>().targetDist = 20; }


        // rounds the coordinates to whole numbers, so the camera counts as being on the point
        // once it is close enough to it
        int rounder = 1;
        // The position counts as arrived when it rounds to the same whole numbers as the target;
        // rounder 1 means no extra precision.
        bool roundX = Mathf.Round(transform.position.x * rounder) / rounder == Mathf.Round(target[current].x);
        bool roundY = Mathf.Round(transform.position.y * rounder) / rounder == Mathf.Round(target[current].y);
        bool roundZ = Mathf.Round(transform.position.z * rounder) / rounder == Mathf.Round(target[current].z);







        // camera is looking at point
        if (roundX && roundY && roundZ)
        {
            // if the level map has a direction bound in that direction, it will take the path
            if (Input.GetKey(KeyCode.A) && dataManager.worldObject.items[current].paths[1] != -1)
            {
                current = dataManager.worldObject.items[current].paths[1];
            }
                
            if (Input.GetKey(KeyCode.D) && dataManager.worldObject.items[current].paths[3] != -1)
            {
                    current = dataManager.worldObject.items[current].paths[3];
            }
                
            if (Input.GetKey(KeyCode.W) && dataManager.worldObject.items[current].paths[0] != -1)
            {
                    current = dataManager.worldObject.items[current].paths[0];
            }
                
            if (Input.GetKey(KeyCode.S) && dataManager.worldObject.items[current].paths[2] != -1)
            {
                    current = dataManager.worldObject.items[current].paths[2];
            }
                


            // update the level name and description at the top of the screen
            textLevelTitle.text = levelNames[current];
            textLevelDescrip.text = levelDescrip[current];
            if (Input.GetKey("space") && dataManager.worldObject.items[current].type == "level")
            {


                SettingsScript.Instance.loadPresetName(dataManager.worldObject.items[current].presetFile);
                // Item 0 leads back to the menu scene; every other level loads the game scene with
                // its preset applied first.
                if (current == 0)
                    levelLoader.GetComponent<LevelLoader>().LoadLevel("menu");
                else
                    levelLoader.GetComponent<LevelLoader>().LoadLevel("sss");
            }
        }
        else
        {
            // Eases 25% of the gap per 60 fps frame, so it keeps approaching and can only move on
            // once the rounding test passes.
            transform.position += (target[current] - transform.position) * 0.25f * Time.deltaTime * 60;
        }

        Debug.Log(current);
    }


    IEnumerator LoadSceneTransition(string scene)
    {
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene(scene);

    }


}
