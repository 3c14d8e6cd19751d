using UnityEngine;
using UnityEngine.SceneManagement;
using System;
/// <summary>
/// Works out build indices from scene paths; every method returns -1 when no match is found, except
/// the depth-4 branch of LoadGoUpScene.
/// </summary>
public static class BookNavigation
{

    public static string LoadedModulePath;

    public static bool isReviewMode;

    

    public static int GetNextScene()
    {
        int foundSceneIndex=-1;

        // LoadedModulePath must be the path of a loaded scene, otherwise buildIndex does not point
        // at a real scene to search from.
        int currentSceneIndex = SceneManager.GetSceneByPath(LoadedModulePath).buildIndex;



        if (isReviewMode==true && LoadedModulePath.Contains("Review")==true)
        {
            // "Assets/Scenes/WTG C1C2/lessons 1-3/Lesson 1/Lesson 1.unity"

            // we only go to the next scene if it is also a scene for review mode,
            //first lets see where the scenes data of the review file is

            string currentScene = LoadedModulePath;
            //first lets find up until which point our file names are the same. -4 i know its ? but again this is hand made so its fine
            int endIndex = MyGameUtilities.GetIndexOfAtTimesX(currentScene, '/', 4);

            // The prefix runs up to the fourth '/', so review scenes in any lesson folder under
            // that prefix are matches.
            string backwardPathOfTheCurrentScene = currentScene.Substring(0, endIndex);

            // Scans forward only, so the first later scene in build order that matches is chosen.
            for (int i=currentSceneIndex + 1;i< SceneManager.sceneCountInBuildSettings; i ++)
            {

                string theScenePath = SceneUtility.GetScenePathByBuildIndex(i);

                // The equal slash count keeps the match at the same folder depth, so no deeper or
                // shallower scene is picked up.
                if (theScenePath.Contains(backwardPathOfTheCurrentScene)==true && MyGameUtilities.CountCharsInPath(theScenePath, '/')== MyGameUtilities.CountCharsInPath(currentScene, '/') && theScenePath.Contains("Review") == true)
                {
                    //we found as scene which has the same path as our current scene, now lets see if it is also a review scene.
                    foundSceneIndex = i;
                    break;

                }


            }

        }
        else
        {
            //check if there is a scene with the same path as ours
            string currentScenePath = LoadedModulePath;
            // Keeps the trailing '/' so that only scenes in the same folder match the prefix.
            string backwardPathOfTheCurrentScene = currentScenePath.Substring(0, currentScenePath.LastIndexOf('/') + 1);

            //go forward one step and check anything that satifies our conditions.
            for (int i = currentSceneIndex + 1; i < SceneManager.sceneCountInBuildSettings; i++)
            {

                string theScenePath = SceneUtility.GetScenePathByBuildIndex(i);

                if (theScenePath.Contains(backwardPathOfTheCurrentScene) && MyGameUtilities.CountCharsInPath(theScenePath, '/') == MyGameUtilities.CountCharsInPath(currentScenePath, '/'))
                {
                    //we found as scene which has the same path as our current scene, now lets see if it is also a review scene.
                    foundSceneIndex = i;
                    break;

                }
            }

        }



        return foundSceneIndex;

    }



    public static int GetPreviousScene()
    {
        int foundSceneIndex = -1;

        int currentSceneIndex = SceneManager.GetSceneByPath(LoadedModulePath).buildIndex;

        if (isReviewMode == true && LoadedModulePath.Contains("Review") == true)
        {
            // "Assets/Scenes/WTG C1C2/lessons 1-3/Lesson 1/Lesson 1.unity"

            // we only go to the next scene if it is also a scene for review mode,
            //first lets see where the scenes data of the review file is

            string currentScene = LoadedModulePath;
            //first lets find up until which point our file names are the same. -4 i know its ? but again this is hand made so its fine
            int endIndex = MyGameUtilities.GetIndexOfAtTimesX(currentScene, '/', 4);

            string backwardPathOfTheCurrentScene = currentScene.Substring(0, endIndex);

            // The loop stops before index 0, so build index 0 is never returned as a previous
            // scene.
            for (int i = currentSceneIndex - 1; i > 0; i--)
            {

                string theScenePath = SceneUtility.GetScenePathByBuildIndex(i);

                if (theScenePath.Contains(backwardPathOfTheCurrentScene) == true && MyGameUtilities.CountCharsInPath(theScenePath, '/') == MyGameUtilities.CountCharsInPath(currentScene, '/') && theScenePath.Contains("Review") == true)
                {
                    //we found as scene which has the same path as our current scene, now lets see if it is also a review scene.
                    foundSceneIndex = i;
                    break;

                }


            }
           
        }
        else
        {
            //check if there is a scene with the same path as ours
            string currentScenePath = LoadedModulePath;
            // Same folder prefix as in GetNextScene, including the trailing '/'.
            string backwardPathOfTheCurrentScene = currentScenePath.Substring(0, currentScenePath.LastIndexOf('/') + 1);

            for (int i = currentSceneIndex - 1; i > 0; i--)
            {

                string theScenePath = SceneUtility.GetScenePathByBuildIndex(i);

                if (theScenePath.Contains(backwardPathOfTheCurrentScene)==true && MyGameUtilities.CountCharsInPath(theScenePath,'/')== MyGameUtilities.CountCharsInPath(currentScenePath,'/'))
                {
                    //we found as scene which has the same path as our current scene, now lets see if it is also a review scene.
                    foundSceneIndex = i;
                    break;

                }


            }

        }



        return foundSceneIndex;

    }

    public static int LoadGoUpScene()
    {

        //load the scene which is one step above 
        int foundSceneIndex = -1;

        //keep in mind that if we are in review mode then we must continue to live in review mode


        string currentScenePath = LoadedModulePath;

        Debug.Log(currentScenePath);

        // Scene depth is read from the slash count: 6, 5 and 4 each have their own parent rule
        // below.
        int countHowManySpecificCharactersInString = MyGameUtilities.CountCharsInPath(currentScenePath, '/');

        Debug.Log(countHowManySpecificCharactersInString);
        //we are in the main page we must be carefull to go to the correct unit page
        if (countHowManySpecificCharactersInString == 6)
        {
            //we want back to the previous sceen main page
            currentScenePath = currentScenePath.Substring(0, currentScenePath.LastIndexOf('/'))+".unity";

            Debug.Log(currentScenePath);

            for (int i = SceneManager.sceneCountInBuildSettings - 1; i > 0 ; i--)
            {

                if (SceneUtility.GetScenePathByBuildIndex(i) == currentScenePath)
                {
                    foundSceneIndex = i;
                    break;
                }
            }

            return foundSceneIndex;
        }
        else if (countHowManySpecificCharactersInString == 5)
        {
            //if we are in this scene then we are in lesson 3 scene

            currentScenePath = currentScenePath.Substring(0, currentScenePath.LastIndexOf('/'));
            // Depth 5 parents live under a "Lessons" name, not "Units", so the name is swapped
            // before the lookup.
            currentScenePath = currentScenePath.Replace("Units", "Lessons");
            currentScenePath += ".unity";
            Debug.Log(currentScenePath);
            Debug.Log("Assets/Scenes/WTG C1C2/Lessons 1-3/Lessons 1-3.unity");
            for (int i = SceneManager.sceneCountInBuildSettings - 1; i > 0; i--)
            {
                if (SceneUtility.GetScenePathByBuildIndex(i) == currentScenePath)
                {
                    foundSceneIndex = i;
                    break;
                }
            }
            return foundSceneIndex;

        }
        else if (countHowManySpecificCharactersInString == 4)
        {
            // Fixed build index for the top level; it is returned without any path lookup.
            return 2;
        }

       // Other depths return -1, meaning no parent scene.
       return foundSceneIndex;
    }



    public static int GetTheOtherBookTypeScene()
    {
        string thePathOfTheCurrentBookType = LoadedModulePath;
        if (thePathOfTheCurrentBookType == null)
            return -1;
        //we must also check weather we are in review mode or not
        if (MyGameUtilities.CountCharsInPath(thePathOfTheCurrentBookType, '/') == 7)
        {
            //we are inside review
            thePathOfTheCurrentBookType = thePathOfTheCurrentBookType.Substring(0, thePathOfTheCurrentBookType.LastIndexOf('/'));
            thePathOfTheCurrentBookType = thePathOfTheCurrentBookType.Substring(0, thePathOfTheCurrentBookType.LastIndexOf('-'));
            thePathOfTheCurrentBookType += ".unity";

        }


        // Swaps Coursebook and Workbook in the path; the other book's scene must have the same
        // path apart from that word.
        if (thePathOfTheCurrentBookType.Contains("Coursebook") == true)
        {

            thePathOfTheCurrentBookType = thePathOfTheCurrentBookType.Replace("Coursebook", "Workbook");

        }
        else
        {
            thePathOfTheCurrentBookType = thePathOfTheCurrentBookType.Replace("Workbook", "Coursebook");
        }


        return FindSceneIndexFromScenePath(thePathOfTheCurrentBookType);
    }

    private static int FindSceneIndexFromScenePath(string path)
    {
        int foundSceneIndex = -1;
        // Linear search from index 0; the first path that matches exactly wins.
        for (int i = 0; i < SceneManager.sceneCountInBuildSettings; i++)
        {
            if (SceneUtility.GetScenePathByBuildIndex(i) == path)
            {
                foundSceneIndex = i;
                break;
            }
        }

        return foundSceneIndex;


    }




}
