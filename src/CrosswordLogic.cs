/*
 * On press, snaps the pointer to a 35-unit grid cell, places a highlight prefab there and records
 * it in Areas. It then reads the letter of the matching cell under CrosswordTransform. A coroutine
 * samples the pointer every half second until release. The cell index assumes ten cells per row,
 * with rows going down in negative y.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;


public class CrosswordLogic : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
{
    public List<GameObject> Areas = new List<GameObject>();
    
   public GameObject HighlightedAreaPrefab;
   public Transform HighLightAreasContainer;
   public Transform CrosswordTransform;
   
   
   public bool isMouseDown = false;
    public Vector2 StartingPoint;      
    public int ID;
    public float distance;
    public Vector2 Center;
    

    public void OnPointerDown(PointerEventData eventData)
   {
       
   
       Vector2 localCursor;
       RectTransformUtility.ScreenPointToLocalPointInRectangle(GetComponent<RectTransform>(), Input.mousePosition,
                                                               null, out localCursor);
        var instance =Instantiate(HighlightedAreaPrefab, HighLightAreasContainer);
        // Integer division truncates toward zero. A cursor at local (80, -50) maps to tile (2, -1)
        // and corner (70, -35); points less than 35 units left of or above zero also fall into
        // tile 0.
        int TileX = ((int)localCursor.x / 35);
        int TileY = ((int)localCursor.y / 35);
        StartingPoint = new Vector2( TileX * 35, TileY * 35);
        instance.GetComponent<RectTransform>().anchoredPosition = StartingPoint;
        // In the same example, childID is 10 + 2 = 12, the thirteenth child.
        int childID = (TileY * -10) + TileX;
        Areas.Add(instance);
        ID = Areas.Count-1;
        // A top-left pivot makes the highlight extend right and down from the cell corner.
        Areas[ID].GetComponent<RectTransform>().pivot = new Vector2(0,1);

        // Setting the pivot keeps the anchoredPosition value, so Center equals StartingPoint.
        Center = instance.GetComponent<RectTransform>().anchoredPosition;
        // The cell's letter is on its child 0, as CrosswordsCreator makes it. Throws if the text is
        // empty or childID is out of range.
        var thisChar = CrosswordTransform.GetChild(childID).GetChild(0).GetComponent<TMPro.TMP_Text>().text[0];
        
        
        
        isMouseDown = true;
        StartCoroutine(TrackHighLight());
   }
   
   
   /// <summary>
   /// Loops while isMouseDown is true, measuring the pointer's offset and angle from Center every
   /// 0.5 s. OnPointerUp clears the flag, which ends the loop at its next check.
   /// </summary>
   IEnumerator TrackHighLight()
   {
       while (isMouseDown)
       {
        
        Vector2 localCursor;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(GetComponent<RectTransform>(), Input.mousePosition,
                                                                null, out localCursor);

        float x = Mathf.Abs(localCursor.x - Center.x);
        float y =  Mathf.Abs(localCursor.y - Center.y);
        
        // Atan2 receives x first here, so the angle is measured from the +y axis toward +x.
        float radianAngle = Mathf.Atan2(  localCursor.x - Center.x , localCursor.y - Center.y);

        yield return new WaitForSeconds(0.5f);

       }
   }
   
   public void OnPointerUp(PointerEventData eventData)
   {
       isMouseDown = false;
       
   }

   public void OnDrag(PointerEventData eventData)
   {
       
   }
   
}
