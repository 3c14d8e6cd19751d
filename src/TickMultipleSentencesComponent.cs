/*
 * Runs a multi-select sentence question in which each tick button flips its flag in
 * isButtonSelected. The first selection enables the small check button, and clearing every
 * selection disables it. SoloCheck grades the selections against IndexesOfCorrectAnswers, locks
 * the buttons, marks picks correct or wrong and reveals the show-correct button on any mistake;
 * unchecking unlocks them. SoloShowCorrect switches between the full answer key and the graded
 * picks. ListOfButtonScr and isButtonSelected are indexed together by button position.
 */
using System.Collections.Generic;
using UnityEngine;

public class TickMultipleSentencesComponent : MonoBehaviour
{
    public List<FourStateTickButtonMultipleTickSentences> ListOfButtonScr = new List<FourStateTickButtonMultipleTickSentences>();
    public List<int> IndexesOfCorrectAnswers = new List<int>();
    public TickMultipleSentenceLogic tickMultipleSentenceLogic;
    public List<bool> isButtonSelected  = new List<bool>();
    public SoloCheckButton soloCheckButton;
    public OrangeBlueToggleButton ShowCorrectButton;
    

    public bool isCheckSetActive;
    public bool isChecked;
    public bool atleastOnSlotIsActive;

   /// <summary>
   /// ID must be a valid index into isButtonSelected.
   /// </summary>
   public void ButtonPressed(int ID)
   {
        atleastOnSlotIsActive = false;

        isButtonSelected[ID] = !isButtonSelected[ID];

        // The loop stops at the first selected entry. Only while isCheckSetActive is false does
        // that entry also enable the check button, so further selections don't repeat it. For
        // example, ticking button 0 and then button 2 enables the check once, on the first press.
        for (int i = 0; i < isButtonSelected.Count; i++)
        {
            if (isButtonSelected[i]&&!isCheckSetActive)
            {
                 atleastOnSlotIsActive = true;

                tickMultipleSentenceLogic.SetActiveAndUntoggleTheCheckButton();
                ActivateCheckButton();
                isCheckSetActive = true;
                break;
            }
            if(isButtonSelected[i])
            {
                atleastOnSlotIsActive = true;
                break;
            }
        }

        // Reached when every entry is false, for example after unticking the only ticked button;
        // the flag resets so the next selection enables the check again.
        if(!atleastOnSlotIsActive)
        {
            soloCheckButton.DisableSmallButton();
            tickMultipleSentenceLogic.ShouldWeDisabletheCheckButton();
            isCheckSetActive = false;
        }

   }
    


   public void ActivateCheckButton()
   {
        soloCheckButton.EnableSmallButton();
   }

   public void SoloCheckButtonPressed()
   {
        // Toggled first so SoloCheck branches on the new state: selected grades, unselected
        // resets.
        soloCheckButton.isSelected = !soloCheckButton.isSelected;
          SoloCheck(true);
   }



   /// <summary>
   /// Returns true only when the check is on and no mistakes were found; PlaySound false grades
   /// without sound.
   /// </summary>
   public  bool SoloCheck(bool PlaySound)
   {
        bool checkResult = true;
        
        if(soloCheckButton.isSelected)
        {
            //mark that if was activated at least one
            //turn on the check mark
            
    

            isChecked = true;
            tickMultipleSentenceLogic.CompareCheckedAgainstActive();
      

            // Counts both missed correct answers and wrongly ticked ones. Example: correct {1,3},
            // ticked {1,2} gives a wrong tick at 2 and a miss at 3, so wrongCounter is 2 and the
            // check shows wrong.
            int wrongCounter=0;

            for (int i = 0; i < isButtonSelected.Count; i++)
            {
                if (!isButtonSelected[i])
                {
                   
                    ListOfButtonScr[i].SetToDefault(true);
                   
                }

                // Turning off raycasts locks every button while the result shows; the unchecked
                // branch turns them back on.
                ListOfButtonScr[i].GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
                
                
                
                // IndexOf returns -1 for an index missing from the answer list, so this tests
                // membership.
                if (IndexesOfCorrectAnswers.IndexOf(i) != -1)
                {

                    if (isButtonSelected[i]){
                          ListOfButtonScr[i].SetToCorrect(true);
                    }
                    else
                    {
                         // A missed correct answer is counted, but its button keeps the default
                         // look, so it shows only through the show-correct button.
                         wrongCounter++;
                    }
                    
                


                }
                else
                {

                    if (isButtonSelected[i])
                    {
                         ListOfButtonScr[i].SetToWrong(true);
                        wrongCounter++;
                     
                    }

                  

                }


            }
            //pass to soloCheck false if at least one mistacke occured
            //else pass true


            if (wrongCounter == 0)
            {
               soloCheckButton.ChangeToCorrect();
               if(PlaySound){ tickMultipleSentenceLogic.PlaySound(true);}
              
            }
            else
            {
               soloCheckButton.ChangeToWrong();

               RevealTheShowCorrectButton();


               if (PlaySound){ tickMultipleSentenceLogic.PlaySound(false);}
               
            }

            if(wrongCounter!=0)
            {
                checkResult=false;
            }
        }
        else
        {
            isChecked = false;
            checkResult = false;

            tickMultipleSentenceLogic.gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
            
           
            
            for (int i = 0; i < isButtonSelected.Count; i++)
            {
                ListOfButtonScr[i].GetComponent<UnityEngine.UI.Image>().raycastTarget = true;
                
                ListOfButtonScr[i].SetToDefault(!ListOfButtonScr[i].isSelected);
                
                
                // These resets sit inside the loop, so with an empty button list the check colour
                // and the show-correct button are left unchanged.
                soloCheckButton.ChangeToCheckBlue();

                ShowCorrectButton.gameObject.SetActive(false);
                ShowCorrectButton.isSelected = false;
            }
            
        }
        
        return checkResult;
    }


    public void RevealTheShowCorrectButton()
    {
        ShowCorrectButton.gameObject.SetActive(true);
        ShowCorrectButton.SetButtonColorToBlue();
       

    }

    public void ShowCorrectButtonPressed()
    {
        SoloShowCorrect();
    }




   /// <summary>
   /// Selected shows the answer key, with every correct index marked correct and every other button
   /// reset. Unselected redraws the graded picks as SoloCheck marks them: ticked correct as
   /// correct, ticked wrong as wrong, unticked as default.
   /// </summary>
   public void SoloShowCorrect()
   {
        if(ShowCorrectButton.isSelected)
        {
            


            for (int i = 0; i < isButtonSelected.Count; i++)
            {


                if (IndexesOfCorrectAnswers.IndexOf(i) != -1)
                {


                    ListOfButtonScr[i].SetToCorrect(true);



                }
                else
                {


                    ListOfButtonScr[i].SetToDefault(true);

                }

            }




        }
        else
        {
           
            for (int i = 0; i < isButtonSelected.Count; i++)
            {


                if (IndexesOfCorrectAnswers.IndexOf(i) != -1)
                {

               
                    if(isButtonSelected[i]){ ListOfButtonScr[i].SetToCorrect(true); }
              

                }
                else
                {
                    if (isButtonSelected[i])
                    {
                        ListOfButtonScr[i].SetToWrong(true);
                        
                    }
                  



                }

                if(!isButtonSelected[i])
                {
                    ListOfButtonScr[i].SetToDefault(true);
                }

            }
        }
       
   }
}
