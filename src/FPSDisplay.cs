/*
 * Averages the per-frame rate over 30 frames and shows it as whole FPS. Example: 30 frames at 60
 * sum to 1800, shown as 60.
 */
using TMPro;
using UnityEngine;

public class FPSDisplay : MonoBehaviour
{
    public int avgFrameRate;
    public TMP_Text display_Text;

    private int counter = 0;

    public void Update()
    {
        float current = 0;

        // Each frame's rate is truncated to an integer before it is added.
        current = (int)(1f / Time.unscaledDeltaTime);
        avgFrameRate += (int)current;
        counter++;
        if(counter == 30)
        {
            display_Text.text = ((avgFrameRate / counter)).ToString() + " FPS";
            counter = 0;
            avgFrameRate = 0;
        }
        
    }
}
