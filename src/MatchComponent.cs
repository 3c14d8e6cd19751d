/*
 * Remembers the most recently clicked sender dot and receiver dot, choosing the field by each
 * dot's isReceiver flag. The press handler runs before the new dot is stored, so the handler still
 * sees the previously stored dot.
 */
using UnityEngine;

public class MatchComponent : MonoBehaviour
{
    public GameObject sender;
    public GameObject receiver;

    private MatchDot senderScript;
    private MatchDot receiverScript;

    public void DotClicked(MatchDot matchDot)
    {
        if (matchDot.isReceiver == true)
        {
            ReceiverPressed();
            receiverScript = matchDot;
        }
        else if (matchDot.isReceiver == false)
        {
            senderPressed();
            senderScript = matchDot;
        }
    }

    private void senderPressed()
    {
        if (receiverScript != null && senderScript != null)
        {
           
        }
    }

    private void ReceiverPressed()
    {
        if (senderScript != null && receiverScript != null)
        {

        }
    }
}
