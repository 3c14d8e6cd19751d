/*
 * Turns mouse drags into pixel strokes and UI panels on three drawing surfaces: a scrollable
 * texture, a static texture and a notepad texture, addressed as areas 0, 1 and 2.
 * CalculateDimentions builds the three transparent textures and seeds undo slot 0. BrushDown then
 * picks the target texture, resets the stroke state and starts the Draw coroutine, which samples
 * the mouse, maps it to texture pixels through CalculateSuperPosition and calls whichever
 * Brush_Function a Set* method chose. Pixel brushes edit the shared cur_colors buffer and push it
 * back with ApplyMarkedPixelChanges, while panel brushes instantiate a prefab and stretch it
 * between two corner points. BrushUp stops the coroutine, records an undo snapshot for pixel tools
 * and keeps or discards a new panel by its size. UndoPainting and RedoPainting copy stored
 * snapshots back, with one history for the main surfaces and one per notepad page.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using System.Collections;
using System.IO;
using UnityEngine.UI;
using Extensions;

namespace FreeDraw
{
    /// <summary>
    /// Tools the whiteboard can apply; None means no tool is active, and BrushUp's end-of-stroke
    /// handling branches on this value.
    /// </summary>
    public enum DrawTools { Pen,Marker,Text,WWWLink,HidePanel,PeakPanel,Image,Spray,DrawIn,Eraser,None };
    
    public class Drawable2 : MonoBehaviour //! Attach this script as a parent to a RawImage to allow it to be drawn on.
    {
        [Header("Debug Tools")]
		public bool Reset_Canvas_On_Play = true;

		/// <summary>
		/// True until a brush's first sample in a stroke; BrushDown sets it back to true, so each
		/// brush can tell a stroke's first point from later ones.
		/// </summary>
		public bool firstDraw = true;


		public float multiplierZ = 1f;
		/// <summary>
		/// Fully transparent colour (all channels zero) used to clear every texture, so a cleared
		/// surface shows whatever lies behind its RawImage.
		/// </summary>
		private Color32 empty = new Color(0,0,0,0);
		public Brush_Function current_brush; //! The selected brush the user has selected, used to find which function to excecute on drawing. 

		public LayerMask Drawing_Layers;

		/// <summary>
		/// Set in Awake, so it points at the most recently awakened instance.
		/// </summary>
		public static Drawable2 drawable; //! Static reference to this script
		public Texture2D drawable_texture; //! The reference to the texture being drawn on.
		public WhiteboardInteraction whiteboardInteraction;

		/// <summary>
		/// Last sampled point of the current stroke, in texture pixels; pixel brushes join each new
		/// point to it.
		/// </summary>
		public Vector2 previous_drag_position; 

		private Color[] clean_colours_array; 
		private Color transparent = new Color(0f, 0f, 0f, 0f); 

		private Color32[] cur_colors; //! The array of pixel colors 32 bit used when modifying textures.
		/// <summary>
		/// Set by Draw after each sample and cleared by BrushUp.
		/// </summary>
		public bool mouse_was_previously_held_down = false; 
		public bool no_drawing_on_current_drag = false;

		public Transform Game_canvas;
		public float pixelWidth;
		public float pixelHeight;

		/// <summary>
		/// Palette entries; SetDrawSize picks sizes from PenSizes and MarkerSizes by index.
		/// </summary>
		public List<Color> Colors = new List<Color>();
		public List<int> PenSizes = new List<int>();
		public List<int> MarkerSizes = new List<int>();

		public int PenSize = 3;
		public int MarkerSize = 3;
		public int EraserSize = 3;


		public DrawTools SelectedDrawTool = DrawTools.Pen;
		/// <summary>
		/// Row that a marker stroke is locked to, taken from the stroke's first sample.
		/// </summary>
		public float eternalY;


		#region Holded MousePosition
			public Vector2 mouse_world_position;
		#endregion

		#region Coloues

			public Color PenColor;
		    public Color MarkerColor;
		    public Color TextColor;

		#endregion

		#region CustomBrushStuff
			public Texture2D markerTexture;
			Color[] AllTheMarkerTextureColors;
		#endregion

		#region Prefabs
			public Vector2 RectangleStartingPoint;
			public Vector2 RectangleEndingPoint;

			public GameObject HidePanelPrefab;
			public GameObject PeekPanelPrefab;
			public GameObject TextPanelPrefab;
			public GameObject WWWLinkPrefab;
			GameObject myPanel;
			public Transform hidePanelContainer;
			public DrawTextController drawTextController;
			public ChangeTheCursorWhenExitingTheWhiteboardPanel changeTheCursorWhenExiting;
		#endregion

		float aspectRatio;
		#region Palyers
		public UnityEngine.UI.Scrollbar ScrollBar;
		#endregion

		public RectTransform ScrollAreaRect;


		/// <summary>
		/// Surface of the current stroke: 0 scrollable, 1 static, 2 notepad. PenEnteredNewArea
		/// treats -1 as no area.
		/// </summary>
		public int ActiveDrawingArea;
		/// <summary>
		/// The running Draw enumerator, kept so BrushUp and Draw itself can stop that exact
		/// coroutine.
		/// </summary>
		IEnumerator DrawCoroutine;
		/// <summary>
		/// Set by BrushDown when a stroke starts; cleared only by a full ResetCanvas(-1) or
		/// EraseAllMain.
		/// </summary>
		public bool weNeedToSaveTempCanvas = false;
		public bool containerDimentionsCalculated = false;
		public Vector2 staticRect;

		public Vector2 scrollableRect;
		public Vector2 notepadRect;

		public Texture2D staticTexture;
		public Texture2D scrollableTexture;
        public Texture2D notePadTexture;

		public RawImage scrollableRawImage;
		public RawImage staticRawImage;
		public RawImage notepadRawImage;

		/// <summary>
		/// Screen-to-texture scale factors, refreshed by CalculateScreenVariablesForThisBrushStroke
		/// at the start of each stroke.
		/// </summary>
		float multiplierX;
		float multiplierY;
		float canvasAdjustedHeight;

		/// <summary>
		/// Static colour and width used only by BrushTemplate; the real pen uses PenColor and
		/// PenSize.
		/// </summary>
		public static Color Pen_Colour = Color.red;
		public static int Pen_Width = 3;


		/// <summary>
		/// Clears the brush so Draw does nothing until a Set* method picks a tool.
		/// </summary>
		private void Awake()
		{
			drawable = this; //! Set the global reference of 'drawable' to be this script
			current_brush = null;
		}

		//Undo and Redo stuff
	    public Color32[][] undoStepsScrollable = new Color32[10][];
        /// <summary>
        /// Ten snapshot slots each for the scrollable and static textures, filled in step, so one
        /// undo restores both. Slot 0 holds the blank canvas written by CalculateDimentions or
        /// EraseAllMain.
        /// </summary>
        public Color32[][] undoStepsStatic = new Color32[10][];

		/// <summary>
		/// Undo state for one notepad page: ten snapshots, the index of the newest one, and how
		/// many steps have been undone.
		/// </summary>
		public class NotepadBlocks
		{
            public Color32[][] undoStepsNotePadColor = new Color32[10][];
			public int stepsTaken;
			public int undoCounter;
		}

		/// <summary>
		/// One block per notepad page, indexed by the page number minus one.
		/// </summary>
		public NotepadBlocks[] notepadBlocks = new NotepadBlocks[10];


		/// <summary>
		/// Newest snapshot slot of the main history and how many steps back the user has undone;
		/// the shown canvas is slot stepsTaken_main - undoCounter_main.
		/// </summary>
		public int stepsTaken_main;
		public int undoCounter_main;
		/// <summary>
		/// Half-transparent white, used to tint the undo and redo buttons while they are disabled.
		/// </summary>
		Color opaqueWhite = new Color(1f, 1f, 1f, 0.5f);

		public Image undoButton, redoButton;

		public NotePadManager notePadManager;


		/// <summary>
		/// True while the CalculateDimentions coroutine is still building textures.
		/// </summary>
		public bool CalculatingDimentions = false;
		public void PenExitedArea(int PanelID)
		{
		}


		/// <summary>
		/// Called when the pointer crosses into another surface; only a drag that is under way is
		/// carried over.
		/// </summary>
		public void PenEnteredNewArea(int NewPanelID)
		{
			if(Input.GetMouseButton(0) || Input.GetMouseButton(1) || Input.GetMouseButton(2)) //if we're not actually drawing, dont do anything
			{
				// A WWW link is moved to the new surface's RawImage. Any other tool ends the
				// stroke and starts a fresh one there, so a line never joins points from two
				// textures.
				if(ActiveDrawingArea != -1 && NewPanelID != ActiveDrawingArea)
				{
					ActiveDrawingArea = NewPanelID;
					if(SelectedDrawTool == DrawTools.WWWLink)
					{
                        if (ActiveDrawingArea == 0)
                        {
							// SetParent keeps the panel's world position by default, so the link
							// stays where it was on screen.
							myPanel.transform.SetParent(scrollableRawImage.transform);

						}
						else if (ActiveDrawingArea == 1)
						{
                            myPanel.transform.SetParent(staticRawImage.transform);
						}

						else if (ActiveDrawingArea == 2)
                        {
                            myPanel.transform.SetParent(notepadRawImage.transform);
                        }
                    }
					else
					{
						BrushUp();
						BrushDown(NewPanelID);
					}
				}
			}
		}

		/// <summary>
		/// Coroutine that sizes the scrollable area and builds the three transparent textures. It
		/// yields a frame between the steps.
		/// </summary>
		public IEnumerator CalculateDimentions()
        {
			CalculatingDimentions = true;
			// When the scrollable image is shorter than its scroll area, its bottom offset is set
			// to the negative difference; for example, 800 against 1000 gives an offsetMin.y of
			// -200.
			if (scrollableRawImage.GetComponent<RectTransform>().rect.height - ScrollAreaRect.rect.height < 0)
            {
				scrollableRawImage.GetComponent<RectTransform>().offsetMin = new Vector2(scrollableRawImage.GetComponent<RectTransform>().offsetMin.x, scrollableRawImage.GetComponent<RectTransform>().rect.height - ScrollAreaRect.rect.height);
            }
			// The scrollable texture is always 1920 wide and as tall as its RawImage rect, read
			// after the resize above.
			scrollableRect = new Vector2(1920f, scrollableRawImage.GetComponent<RectTransform>().rect.height);
			staticRect = staticRawImage.GetComponent<RectTransform>().sizeDelta;
			yield return null;
            CalculateScreenVariablesForThisBrushStroke();
            // Notepad height comes from the 1920-wide reference height minus 240; at 1280x720 that
            // is 1080 - 240 = 840 rows.
            notepadRect = new Vector2(1720f, canvasAdjustedHeight - 240);
			scrollableTexture = new Texture2D(1920,(int)scrollableRect.y,TextureFormat.RGBA32,false);
            scrollableTexture.name = "ScrollableTex";

            // New textures are filled with the transparent empty colour before Apply, so each
            // surface starts clear.
            Color32[] fillPixels = new Color32[scrollableTexture.width * scrollableTexture.height];
            fillPixels.Fill(empty);
			scrollableTexture.SetPixels32(fillPixels);
			scrollableTexture.Apply();

			yield return null;
			staticTexture = new Texture2D(1920, (int) staticRect.y, TextureFormat.RGBA32, false);
            staticTexture.name = "StaticTex";
			
            Color32[] staticFillPixels = new Color32[staticTexture.width * staticTexture.height];
            staticFillPixels.Fill(empty);
            staticTexture.SetPixels32(staticFillPixels);
			staticTexture.Apply();

			yield return null;
            notePadTexture = new Texture2D(1720, (int)notepadRect.y, TextureFormat.RGBA32, false);

            notePadTexture.name = "NotepadTex";

            Color32[] notePadFillPixels = new Color32[notePadTexture.width * notePadTexture.height];
            notePadFillPixels.Fill(empty);
            notePadTexture.SetPixels32(notePadFillPixels);
            notePadTexture.Apply();

            // Slot 0 of each history gets the blank textures, so undoing the first stroke goes
            // back to an empty canvas.
            undoStepsScrollable[0] = scrollableTexture.GetPixels32();
			undoStepsStatic[0] = staticTexture.GetPixels32();
            // Only page 1's block is created here; its slot 0 is the blank notepad.
            notepadBlocks[0] = new NotepadBlocks();
            notepadBlocks[0].undoStepsNotePadColor[0] = notePadTexture.GetPixels32();

			yield return null;
            CalculatingDimentions = false;
        }

		//Called when we're ready to push images onto the UI
		public void PassTheTexturesToRawImages()
        {
            // Hands the textures built by CalculateDimentions to their RawImages; calling it
            // before those textures exist assigns nulls.
            scrollableRawImage.texture = scrollableTexture;
            staticRawImage.texture = staticTexture;
            notepadRawImage.texture = notePadTexture;
		}

        /// <summary>
        /// Rebuilds the notepad texture at the current screen size and returns it cleared. The
        /// pixels are set but not applied here, so the caller must call Apply before they show.
        /// </summary>
        public Texture2D CalculateAndReturnNotePadTexture()
        {
            CalculateScreenVariablesForThisBrushStroke();
            notepadRect = new Vector2(1720f, canvasAdjustedHeight - 240);
            notePadTexture = new Texture2D(1720, (int)notepadRect.y, TextureFormat.RGBA32, false);

            Color32[] fillPixels = new Color32[notePadTexture.width * notePadTexture.height];
            fillPixels.Fill(empty);
            notePadTexture.SetPixels32(fillPixels);
            return notePadTexture;
        }

        /// <summary>
        /// Generic stroke that uses the static Pen_Width and Pen_Colour. A previous point of
        /// exactly zero counts as the stroke start, so only a dot is stamped.
        /// </summary>
        public void BrushTemplate(Vector2 world_position)
        {
			if (ActiveDrawingArea == 0)
			{
				cur_colors = drawable_texture.GetPixels32();
			}
			else
			{
				cur_colors = drawable_texture.GetPixels32();
			}
			Vector2 SuperPosition = world_position;
            if (previous_drag_position == Vector2.zero)
            {
                MarkPixelsToColour(SuperPosition, Pen_Width, Pen_Colour);
            }
            else
            {
                ColourBetween(previous_drag_position,SuperPosition, Pen_Width, Pen_Colour);
            }
            ApplyMarkedPixelChanges();
            previous_drag_position = SuperPosition;
        }

		public void NullBrush(Vector2 SuperPosition)
		{

		}
		/// <summary>
		/// Pen stroke step: reread the texture, stamp a square on the first sample, and after that
		/// draw a line from the last point, then upload.
		/// </summary>
		public void PenBrush(Vector2 SuperPosition)
		{
			cur_colors = drawable_texture.GetPixels32();
			if (firstDraw)
			{
				firstDraw = false;
				MarkPixelsToColour(SuperPosition, PenSize, PenColor);
			}
			else
			{
				// Joining to the previous sample keeps a fast drag continuous even when the mouse
				// jumps many pixels between frames.
				ColourBetween(previous_drag_position, SuperPosition, PenSize, PenColor);
			}
			ApplyMarkedPixelChanges();
			previous_drag_position = SuperPosition;
		}

		/// <summary>
		/// Same flow as PenBrush, but paints Color.clear with EraserSize, so pixels become fully
		/// transparent rather than white.
		/// </summary>
		public void ErasorBrush(Vector2 SuperPosition)
		{
			cur_colors = drawable_texture.GetPixels32();
			if (firstDraw)
			{
				firstDraw = false;
				MarkPixelsToColour(SuperPosition, EraserSize, Color.clear);
			}
			else
			{
				ColourBetween(previous_drag_position, SuperPosition, EraserSize, Color.clear);
			}
			ApplyMarkedPixelChanges();
			previous_drag_position = SuperPosition;
		}



		/// <summary>
		/// Highlighter stroke fixed to the first sample's row, so the marker draws a horizontal
		/// band however the mouse moves up or down.
		/// </summary>
		public void MarkerBrush(Vector2 SuperPosition)
		{
			cur_colors = drawable_texture.GetPixels32();
			if (firstDraw)
			{
				firstDraw = false;

				MarkPixelsToColour(SuperPosition, MarkerSize, MarkerColor);
				// The first sample's y becomes the band's row for the whole stroke.
				eternalY = SuperPosition.y;
			}
			else
			{
				// Later samples keep their x and take the locked row; only x ranges reach
				// FillInLine.
				SuperPosition.y = eternalY;
				FillInLine(previous_drag_position, SuperPosition, MarkerSize, MarkerColor);
			}
			ApplyMarkedPixelChanges();
			previous_drag_position = SuperPosition;
		}

		
		/// <summary>
		/// First sample creates a hide panel on the active surface and pins its top-left corner;
		/// each later sample moves the opposite corner and resizes the panel.
		/// </summary>
		public void HidePanelBrush(Vector2 SuperPosition)
		{
			if (firstDraw == true)
			{
				firstDraw = false;

				if (ActiveDrawingArea == 0)
				{
					myPanel = Instantiate(HidePanelPrefab, scrollableRawImage.transform);
					// The texture's y counts up from the bottom, so the anchored y becomes a
					// negative offset from the top of the area; for example, height 2000 and y
					// 1500 give -500.
					RectangleStartingPoint = new Vector2(SuperPosition.x, -(scrollableRect.y - SuperPosition.y));
				}

				else if (ActiveDrawingArea == 1)
				{
					myPanel = Instantiate(HidePanelPrefab, staticRawImage.transform);
					RectangleStartingPoint = new Vector2(SuperPosition.x, -(staticRect.y - SuperPosition.y));
				}

				else if (ActiveDrawingArea == 2)
				{
					myPanel = Instantiate(HidePanelPrefab, notepadRawImage.transform);
					RectangleStartingPoint = new Vector2(SuperPosition.x, -(notepadRect.y - SuperPosition.y));
				}
				
				myPanel.name = "HidePanel";
				// Registering the panel lets other code act on the one being drawn.
				whiteboardInteraction.SelectedHidePanel = myPanel;
				myPanel.GetComponent<RectTransform>().anchoredPosition = RectangleStartingPoint;
				RectangleEndingPoint = RectangleStartingPoint;
			}
			else
			{
				if (ActiveDrawingArea == 0)
				{
                    RectangleEndingPoint = new Vector2(SuperPosition.x, -(scrollableRect.y - SuperPosition.y));
				}
				else if (ActiveDrawingArea == 1)
				{
					RectangleEndingPoint = new Vector2(SuperPosition.x, -(staticRect.y - SuperPosition.y));
				}

				else if (ActiveDrawingArea == 2)
                {
					RectangleEndingPoint = new Vector2(SuperPosition.x, -(notepadRect.y - SuperPosition.y));
                }
                // Child 3 of the panel is the corner handle that ResizePanel moves.
                ResizePanel(myPanel, 3);
				
			}
		}

		/// <summary>
		/// Works like HidePanelBrush but only for the scrollable surface (0) and the notepad (2).
		/// On the static surface no panel is made.
		/// </summary>
		public void PeekPanelBrush(Vector2 SuperPosition)
		{
			if (firstDraw == true)
			{
				firstDraw = false;
                if (ActiveDrawingArea == 0)
                {
                    myPanel = Instantiate(PeekPanelPrefab, scrollableRawImage.transform);
                    RectangleStartingPoint = new Vector2(SuperPosition.x, -(scrollableRect.y - SuperPosition.y));
                    myPanel.name = "PeekPanel";
                    whiteboardInteraction.SelectedPeekPanel = myPanel;
                    myPanel.GetComponent<RectTransform>().anchoredPosition = RectangleStartingPoint;
                    RectangleEndingPoint = RectangleStartingPoint;
                }


                else if (ActiveDrawingArea == 2)
                {
                    myPanel = Instantiate(PeekPanelPrefab, notepadRawImage.transform);
                    RectangleStartingPoint = new Vector2(SuperPosition.x, -(notepadRect.y - SuperPosition.y));
                    myPanel.name = "PeekPanel";
                    whiteboardInteraction.SelectedPeekPanel = myPanel;
                    myPanel.GetComponent<RectTransform>().anchoredPosition = RectangleStartingPoint;
                    RectangleEndingPoint = RectangleStartingPoint;
                }

            }
            else
            {
                if (ActiveDrawingArea == 0)
                {
                    RectangleEndingPoint = new Vector2(SuperPosition.x, -(scrollableRect.y - SuperPosition.y));
                }
				else if(ActiveDrawingArea == 2)
                {
                    RectangleEndingPoint = new Vector2(SuperPosition.x, -(notepadRect.y - SuperPosition.y));
                }
				ResizePanel(myPanel, 3);
			}
		}

		/// <summary>
		/// Creates a text panel the same way as the other panel brushes and wires its label and
		/// input field to drawTextController before the drag sizes it.
		/// </summary>
		public void TextPanelBrush(Vector2 SuperPosition)
		{
			if (firstDraw == true)
			{
				firstDraw = false;

                if (ActiveDrawingArea == 0)
                {
					myPanel = Instantiate(TextPanelPrefab, scrollableRawImage.transform);
                    RectangleStartingPoint = new Vector2(SuperPosition.x, -(scrollableRect.y - SuperPosition.y));
                }

                else if (ActiveDrawingArea == 1)
                {
					myPanel = Instantiate(TextPanelPrefab, staticRawImage.transform);
					RectangleStartingPoint = new Vector2(SuperPosition.x, -(staticRect.y - SuperPosition.y));
				}

				else if (ActiveDrawingArea == 2)
                {
					myPanel = Instantiate(TextPanelPrefab, notepadRawImage.transform);
                    RectangleStartingPoint = new Vector2(SuperPosition.x, -(notepadRect.y - SuperPosition.y));
                }

                myPanel.name = "TextPanel";
                whiteboardInteraction.SelectedTextPanel = myPanel;
                myPanel.GetComponent<RectTransform>().anchoredPosition = RectangleStartingPoint;
				RectangleEndingPoint = RectangleStartingPoint;
				// The prefab must have a TMP_Text as child 0 and a TMP_InputField as child 1.
				drawTextController.myText = myPanel.transform.GetChild(0).GetComponent<TMP_Text>();
				drawTextController.myInput = myPanel.transform.GetChild(1).GetComponent<TMP_InputField>();
				// A font size saved under "fontSize" is applied to both the input field and the
				// label when the panel is made.
				if(PlayerPrefs.HasKey("fontSize"))
                {
					myPanel.transform.GetChild(1).GetComponent<TMP_InputField>().pointSize = PlayerPrefs.GetInt("fontSize");
					myPanel.transform.GetChild(0).GetComponent<TMP_Text>().fontSize = PlayerPrefs.GetInt("fontSize");
				}

			}
			else
			{
				if (ActiveDrawingArea == 0)
				{
                    RectangleEndingPoint = new Vector2(SuperPosition.x, -(scrollableRect.y - SuperPosition.y));
                }
                else if (ActiveDrawingArea == 1)
                {
					RectangleEndingPoint = new Vector2(SuperPosition.x, -(staticRect.y - SuperPosition.y));
				}

                else if (ActiveDrawingArea == 2)
                {
					RectangleEndingPoint = new Vector2(SuperPosition.x, -(notepadRect.y - SuperPosition.y));
				}
				ResizePanel(myPanel, 3);
			}
		}

		/// <summary>
		/// Places a link button at the first sample and ignores the rest of the drag. The button is
		/// set 50 units left of the pointer.
		/// </summary>
		public void WWWBrush(Vector2 SuperPosition)
		{
			if (firstDraw == true)
			{
				firstDraw = false;

                if (ActiveDrawingArea == 0)
                {
					myPanel = Instantiate(WWWLinkPrefab, scrollableRawImage.transform);
					myPanel.GetComponent<RectTransform>().anchoredPosition = new Vector2(SuperPosition.x - 50, -(scrollableRect.y - SuperPosition.y) );
				}

                else if (ActiveDrawingArea == 1)
                {
					myPanel = Instantiate(WWWLinkPrefab, staticRawImage.transform);
					myPanel.GetComponent<RectTransform>().anchoredPosition = new Vector2(SuperPosition.x - 50, -(staticRect.y - SuperPosition.y) );
				}

				else if (ActiveDrawingArea == 2)
                {
					myPanel = Instantiate(WWWLinkPrefab, notepadRawImage.transform);
					myPanel.GetComponent<RectTransform>().anchoredPosition = new Vector2(SuperPosition.x - 50, -(notepadRect.y - SuperPosition.y) );
				}

                myPanel.name = "WWWLink";
				// Makes the new button the selected one, shows its highlighted sprite and loads
				// its address into the window.
				whiteboardInteraction.NewSelectedWebButton(myPanel.GetComponent<WWWDrawButton>());
			    whiteboardInteraction.SelectedWebButton.GetComponent<Image>().sprite = whiteboardInteraction.SelectedWebButton.highlighted;

                whiteboardInteraction.UpdateTheWebAddressInWindow(myPanel.GetComponent<WWWDrawButton>().WebAddressString);
			}
		}

		/// <summary>
		/// Sets the panel size from the two corner points and puts the given child at the far
		/// corner.
		/// </summary>
		void ResizePanel(GameObject myPanel, int draggerIndex)
		{
			// Width is end x minus start x, and height is start y minus end y, because y offsets
			// grow more negative downward. For example, start (100,-300) and end (400,-500) give a
			// size of (300,200).
			myPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(RectangleEndingPoint.x - RectangleStartingPoint.x, RectangleStartingPoint.y- RectangleEndingPoint.y);
			// The handle goes to (width, -height) from the panel's origin, here (300,-200).
			myPanel.transform.GetChild(draggerIndex).GetComponent<RectTransform>().anchoredPosition = myPanel.GetComponent<RectTransform>().sizeDelta * new Vector2(1, -1);
		}



        /// <summary>
        /// Marks a band of rows around eternalY between the two x values. For example, eternalY 200
        /// and size 3 cover rows 197 to 202; from x 100 to 104.6 the columns run from 100 to 104.
        /// </summary>
        void FillInLine(Vector2 previous_drag_position, Vector2 superPosition, int selectedBrushSize, Color selectedColor)
		{
			int EternalYMax = (int)eternalY + selectedBrushSize;
			int EternalYMin = (int)eternalY - selectedBrushSize;

            // The band is filled left to right whichever way the mouse moved, so dragging left
            // works too.
            if (previous_drag_position.x < superPosition.x)
			{
				for (int x = EternalYMin; x < EternalYMax; x++)
				{
					for (int i = (int)previous_drag_position.x; i < superPosition.x; i++)
					{
						MarkPixelToChange(i, x, selectedColor);
					}
				}
			}
			else
            {
                for (int x = EternalYMin; x < EternalYMax; x++)
                {
                    for (int i = (int)superPosition.x; i < (int)previous_drag_position.x; i++)
                    {
						MarkPixelToChange(i, x, selectedColor);
                    }
                }
            }
        }

		/// <summary>
		/// Sets the stroke width for a tool from its size list by index and saves it to
		/// PlayerPrefs; an index outside the list throws.
		/// </summary>
		public void SetDrawSize(DrawTools drawTool, int sizeIndex)
		{
            switch (drawTool)
            {
				case DrawTools.Pen:
					PenSize = PenSizes[sizeIndex];
					PlayerPrefs.SetInt("PenSize", PenSize);
					break;
				case DrawTools.Marker:
					MarkerSize = MarkerSizes[sizeIndex];
					PlayerPrefs.SetInt("MarkerSize", MarkerSize);
					break;
				case DrawTools.Eraser:
					// Eraser sizes come from the MarkerSizes list.
					EraserSize = MarkerSizes[sizeIndex];
					PlayerPrefs.SetInt("EraserSize", EraserSize);
					break;
			}

			// Each size choice closes the open panel with false.
			whiteboardInteraction.CloseLastOpenPanel(false);
		}

		/// <summary>
		/// Stores a tool colour. Pen and marker colours are saved as separate RGB floats plus their
		/// palette index; the text colour is not saved.
		/// </summary>
		public void SetDrawColor(DrawTools drawTool, Color selectedColor, int index)
		{
			switch (drawTool)
			{
				case DrawTools.Pen:
					PenColor = selectedColor;
					// Only red, green and blue are saved; the alpha is set again when the colour
					// is chosen.
					PlayerPrefs.SetFloat("PenRed", PenColor.r);
					PlayerPrefs.SetFloat("PenGreen", PenColor.g);
					PlayerPrefs.SetFloat("PenBlue", PenColor.b);

					PlayerPrefs.SetInt("PenColorIndex", index);
					break;
				case DrawTools.Marker:
					MarkerColor = selectedColor;
					// Marker strokes always use half alpha. Pixels are overwritten rather than
					// blended, so overlapping marker strokes do not get darker.
					MarkerColor.a = 0.5f;
					PlayerPrefs.SetFloat("MarkerRed", MarkerColor.r);
					PlayerPrefs.SetFloat("MarkerGreen", MarkerColor.g);
					PlayerPrefs.SetFloat("MarkerBlue", MarkerColor.b);

					PlayerPrefs.SetInt("MarkerColorIndex", index);
					break;
				case DrawTools.Text:
					TextColor = selectedColor;
					break;
			}
			whiteboardInteraction.CloseLastOpenPanel(false);
		}

		/// <summary>
		/// Each Set* method sets the delegate and the enum together, because Draw calls the
		/// delegate while BrushUp branches on both.
		/// </summary>
		public void SetPenBrush()
        {
            current_brush = PenBrush;
			SelectedDrawTool = DrawTools.Pen;
        }

        public void SetMarker()
        {
			current_brush = MarkerBrush;
			SelectedDrawTool = DrawTools.Marker;
		}

		public void SetErasor()
		{
			current_brush = ErasorBrush;
			SelectedDrawTool = DrawTools.Eraser;
		}
		public void SetHidePanel()
        {
            current_brush = HidePanelBrush;
			SelectedDrawTool = DrawTools.HidePanel;
        }

        public void SetPeekPanel()
        {
            current_brush = PeekPanelBrush;
			SelectedDrawTool = DrawTools.PeakPanel;

        }

        public void SetTextPanel()
        {
            current_brush = TextPanelBrush;
			SelectedDrawTool = DrawTools.Text;

        }

        public void SetWWWLink()
        {
            current_brush = WWWBrush;
			SelectedDrawTool = DrawTools.WWWLink;

		}

		/// <summary>
		/// Signature shared by all brushes: they take a point already in texture pixels.
		/// </summary>
		public delegate void Brush_Function(Vector2 world_position);

		/// <summary>
		/// Coroutine for one stroke: each tick it maps the mouse into PanelID's texture space and
		/// runs the current brush, until BrushUp stops it.
		/// </summary>
		public IEnumerator Draw(int PanelID)
        {
			WaitForSeconds sampleWait;

			// The sample interval is chosen once per stroke from the current frame rate. For
			// example, a deltaTime of 0.02 is 50 fps, which is above 40, so the wait is 1 ms and
			// the brush runs about every frame; a slower frame rate samples every 0.1 s.
			if (1 / Time.deltaTime > 40)
				sampleWait = new WaitForSeconds(0.001f);
            else
				sampleWait = new WaitForSeconds(0.100f);

            Vector2 SuperPosition;

            while (true)
            {
				SuperPosition = CalculateSuperPosition(Input.mousePosition, PanelID);

				// With no brush, the coroutine stops itself and is not resumed after the yield
				// below.
				if (current_brush == null)
				{
					StopCoroutine(DrawCoroutine);
				}

				else
				{
					current_brush(SuperPosition);
					// This overwrites whatever previous point the brush stored, so for the marker
					// the unlocked y is kept; FillInLine only reads x from it.
					previous_drag_position = (SuperPosition);
					mouse_was_previously_held_down = true;
				}
				yield return sampleWait;
			}
        }

		/// <summary>
		/// Maps screen pixels to texture pixels for one surface. The third component is dropped
		/// when the Vector3 becomes the Vector2 return value.
		/// </summary>
		private Vector2 CalculateSuperPosition(Vector3 mousePosition, int PanelID)
		{
            if (PanelID == 0)
            {
				float x = mousePosition.x * multiplierX;
				// On the scrollable surface the fixed 124.5 is subtracted and the scrolled-off
				// height is added, scaled by the scrollbar. At 1280x720, mouse (640,360) with a
				// 400-unit overflow gives y = 540 - 124.5 + 0 = 415.5 at value 0 and 815.5 at
				// value 1.
				float y = mousePosition.y * multiplierY - 124.5f + (ScrollBar.value) * (scrollableRawImage.GetComponent<RectTransform>().rect.height - ScrollAreaRect.rect.height);

				return new Vector3(x, y, 1);
			}

			else if (PanelID == 1)
			{
				// The static surface scales x by the fraction of this object's rect width, then by
				// 1920 and multiplierX.
				float widthFraction = mousePosition.x / gameObject.GetComponent<RectTransform>().rect.width;
				float x = 1920f * widthFraction * multiplierX;

				float y = mousePosition.y * multiplierY - (canvasAdjustedHeight - staticRawImage.GetComponent<RectTransform>().rect.height);
				return new Vector3(x, y, 1);
			}

            else if (PanelID == 2)
            {
                // Notepad coordinates are the scaled mouse position minus fixed offsets of 100 in
                // x and 140 in y.
                float x = mousePosition.x * multiplierX - 100;
                float y = mousePosition.y * multiplierY - 140;

                return new Vector3(x, y, 1);
            }

			// An unknown panel id yields (-1,-1); a pixel brush then marks the square around that
			// point, and pixels outside the buffer are skipped.
			return new Vector3(-1, -1, -1);
		}

		/// <summary>
		/// Returns true at the first pixel with non-zero alpha, scanning column by column. A fully
		/// transparent texture costs one GetPixel per pixel and returns false.
		/// </summary>
		public bool DoesImageHaveTexture(Texture2D tex)
        {
            for (int x = 0; x < tex.width; ++x)
            {
                for (int y = 0; y < tex.height; ++y)
                {
                    if (tex.GetPixel(x,y).a != 0) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Starts a stroke on a surface: it picks the texture, clears selections, resets the stroke
        /// state and launches Draw.
        /// </summary>
        public void BrushDown(int PanelID)
		{
			ActiveDrawingArea = PanelID;
            if (PanelID == 0)
            {
                drawable_texture = scrollableTexture;
            }
            else if (PanelID == 1)
            {
                drawable_texture = staticTexture;
            }

            else if(PanelID == 2)
            {
                drawable_texture = notePadTexture;
            }



            // With no tool chosen, a click only closes the open panel and clears selections; no
            // stroke starts.
            if (current_brush == null)
			{
				whiteboardInteraction.CloseLastOpenPanel(false);
				whiteboardInteraction.DeselectAll();
				return;

			}
			else
			{
				whiteboardInteraction.CloseLastOpenPanel(false);
				whiteboardInteraction.DeselectAll();
				// A text panel still selected from before is deselected so the new stroke does not
				// land in it.
				if (whiteboardInteraction.SelectedTextPanel)
				{
					whiteboardInteraction.SelectedTextPanel.GetComponent<DeactivateTextPanelContols>().DeSelect();
					whiteboardInteraction.CloseLastOpenPanel(false);
					whiteboardInteraction.SelectedTextPanel = null;


				}
			}

			// Stroke state is reset here so the first sample stamps a point instead of joining to
			// the previous stroke.
			weNeedToSaveTempCanvas = true;
            cur_colors = drawable_texture.GetPixels32();
            previous_drag_position = Vector2.zero;
            firstDraw = true;

			DrawCoroutine = Draw(PanelID);


			// StartCoroutine runs Draw up to its first yield at once, so the multipliers must be
			// up to date before it starts.
			CalculateScreenVariablesForThisBrushStroke();

			StartCoroutine(DrawCoroutine);
		}

		/// <summary>
		/// Because canvasAdjustedHeight divided by Screen.height reduces to 1920 / Screen.width,
		/// multiplierY always equals multiplierX.
		/// </summary>
		void CalculateScreenVariablesForThisBrushStroke()
        {

			// Each value is derived from a 1920-wide reference canvas. At 1280x720, aspectRatio is about
			// 1.78, multiplierX is 1.5, canvasAdjustedHeight is 1080 and multiplierY is 1.5.
			aspectRatio = (float)Screen.width / Screen.height;
			multiplierX = 1920f / Screen.width;

			canvasAdjustedHeight = 1920f / aspectRatio;
			multiplierY = canvasAdjustedHeight / Screen.height;
        }

		/// <summary>
		/// Writes a PNG of a solid red texture, Screen.width wide and as tall as this object's
		/// rect, to SavedScreen.png under Application.dataPath.
		/// </summary>
		public void CreateImage()
		{
			Texture2D off_screen = new Texture2D(Screen.width, (int)gameObject.GetComponent<RectTransform>().sizeDelta.y, TextureFormat.RGBA32, false);

			Color32[] pixels = off_screen.GetPixels32();
			for (int i = 0; i != pixels.Length; i++)
            {
				pixels[i] = Color.red;
            }
			off_screen.SetPixels32(pixels);
			off_screen.Apply();
			// The PNG bytes are encoded before the texture is destroyed, so freeing it does not
			// affect the file.
			byte[] bytes = off_screen.EncodeToPNG();
			Destroy(off_screen);

			File.WriteAllBytes(Application.dataPath + "/SavedScreen.png", bytes);
		}

		/// <summary>
		/// Ends a stroke: stops Draw, records undo for pixel tools, then keeps or discards a newly
		/// drawn panel and resets the tool unless Shift is held.
		/// </summary>
		public void BrushUp()
		{
            if (DrawCoroutine != null)
            {
				StopCoroutine(DrawCoroutine);
			}
            no_drawing_on_current_drag = false;
            mouse_was_previously_held_down = false;
            // Delegates are equal when they wrap the same method on the same instance, so these
            // new delegates match the ones stored by SetPenBrush, SetMarker and SetErasor.
            if (current_brush == new Brush_Function(PenBrush) || current_brush == new Brush_Function(MarkerBrush) || current_brush == new Brush_Function(ErasorBrush))
            {
				if(whiteboardInteraction.NotePadCanvas.enabled)
                {
					// Notepad strokes go to the current page's own history, indexed by pageIndex
					// minus one.
					int selectedPageIndex = notePadManager.pageIndex - 1;
                    // Example: at steps 1 with 1 undone, the first line below makes 2, and
                    // subtracting the undone step gives 1; the undo count is reset and slot 1 is
                    // overwritten, which discards the redo branch. The buttons are enabled or
                    // disabled to match.
                    if (notepadBlocks[selectedPageIndex].stepsTaken - notepadBlocks[selectedPageIndex].undoCounter < 9)
                    {
                        notepadBlocks[selectedPageIndex].stepsTaken++;
                        if (notepadBlocks[selectedPageIndex].stepsTaken == 1)
                        {
                            undoButton.raycastTarget = true;
                            undoButton.color = Color.white;
                        }
                        redoButton.raycastTarget = false;
                        redoButton.color = opaqueWhite;
                        notepadBlocks[selectedPageIndex].stepsTaken = notepadBlocks[selectedPageIndex].stepsTaken - notepadBlocks[selectedPageIndex].undoCounter;
                        if (notepadBlocks[selectedPageIndex].stepsTaken == 1)
                        {
                            undoButton.raycastTarget = true;
                            undoButton.color = Color.white;
                        }
                        notepadBlocks[selectedPageIndex].undoCounter = 0;
                        notepadBlocks[selectedPageIndex].undoStepsNotePadColor[notepadBlocks[selectedPageIndex].stepsTaken] = notePadTexture.GetPixels32();
                    }
                    else
                    {
                        // History is full with no step undone: every snapshot shifts down one
                        // slot, dropping the oldest, and the new snapshot overwrites the last slot
                        // at stepsTaken.
                        for (int i = 0; i < notepadBlocks[selectedPageIndex].undoStepsNotePadColor.Length - 1; i++)
                        {
                            notepadBlocks[selectedPageIndex].undoStepsNotePadColor[i] = notepadBlocks[selectedPageIndex].undoStepsNotePadColor[i + 1];
                        }
                        notepadBlocks[selectedPageIndex].undoStepsNotePadColor[notepadBlocks[selectedPageIndex].stepsTaken] = notePadTexture.GetPixels32();
                    }

                }

				else
				{
					// Same rule as the notepad branch, applied to both main textures at once.
					if (stepsTaken_main - undoCounter_main < 9)
					{
						stepsTaken_main++;
						if (stepsTaken_main == 1)
						{
							undoButton.raycastTarget = true;
							undoButton.color = Color.white;
						}
						redoButton.raycastTarget = false;
						redoButton.color = opaqueWhite;
						// Drops the undone steps: the new snapshot goes right after the canvas now
						// shown, and later slots become unreachable.
						stepsTaken_main = stepsTaken_main - undoCounter_main;
						if (stepsTaken_main == 1)
						{
							undoButton.raycastTarget = true;
							undoButton.color = Color.white;
						}
						undoCounter_main = 0;
						undoStepsScrollable[stepsTaken_main] = scrollableTexture.GetPixels32();
						undoStepsStatic[stepsTaken_main] = staticTexture.GetPixels32();
					}
					else
					{
						// When all ten slots are in use with nothing undone, every snapshot shifts
						// down one slot, the oldest is dropped, and the newest lands in the last
						// slot.
						for (int i = 0; i < undoStepsScrollable.Length - 1; i++)
						{
							undoStepsScrollable[i] = undoStepsScrollable[i + 1];
							undoStepsStatic[i] = undoStepsStatic[i + 1];
						}
						undoStepsScrollable[stepsTaken_main] = scrollableTexture.GetPixels32();
						undoStepsStatic[stepsTaken_main] = staticTexture.GetPixels32();
					}

				} 


			}

			// Panels drawn smaller than the minimum size are destroyed. The tool cursor is
			// restored, so the user can drag again.
			if (SelectedDrawTool == DrawTools.Text)
			{
				// A text panel is kept only if it is wider than 100 and taller than 70. Its input
				// field then gets focus so typing can begin at once.
				if (myPanel.GetComponent<RectTransform>().sizeDelta.x > 100 && myPanel.GetComponent<RectTransform>().sizeDelta.y > 70)
				{
					TMP_InputField inputField = myPanel.transform.GetChild(1).GetComponent<TMP_InputField>();
					inputField.Select();
					inputField.ActivateInputField();


					myPanel.transform.GetChild(2).gameObject.SetActive(true);
					whiteboardInteraction.OpenPanel(2, true);

					// Holding Shift keeps the tool selected for another panel. Otherwise the
					// tool's button (child 3 of this object) is deselected, the default cursor
					// comes back and the brush is cleared.
					if (!Input.GetKey(KeyCode.LeftShift) && !Input.GetKey(KeyCode.RightShift))
					{
						// The tool buttons must sit at fixed child indices of this object: 3 for
						// text, 8 for hide, 9 for peek and 16 for link.
						transform.GetChild(3).GetComponent<WhiteBoardButton>().ButtonDeselected();
                            whiteboardInteraction.whiteboardCursor = WhiteboardCursors.mouse;
                            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
                        SetBrushToNothing();
					}
				}
				else
				{
					Destroy(myPanel);
					whiteboardInteraction.whiteboardCursor = WhiteboardCursors.text;
					whiteboardInteraction.ChangeTheCursor();
				}
			}

			else if (SelectedDrawTool == DrawTools.HidePanel)
			{
				// Hide and peek panels need both sides over 100 to be kept.
				if (myPanel.GetComponent<RectTransform>().sizeDelta.x > 100 && myPanel.GetComponent<RectTransform>().sizeDelta.y > 100)
				{
					myPanel.transform.GetChild(2).gameObject.SetActive(true);

					if (!Input.GetKey(KeyCode.LeftShift) && !Input.GetKey(KeyCode.RightShift))
					{
						transform.GetChild(8).GetComponent<WhiteBoardButton>().ButtonDeselected();
                            whiteboardInteraction.whiteboardCursor = WhiteboardCursors.mouse;
                            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
                        SelectedDrawTool = DrawTools.None;
						current_brush = null;
					}
				}
				else
				{
					Destroy(myPanel);
					whiteboardInteraction.whiteboardCursor = WhiteboardCursors.hide;
					whiteboardInteraction.ChangeTheCursor();
				}
			}
            
            

			else if (SelectedDrawTool == DrawTools.PeakPanel)
			{
				
				if (myPanel.GetComponent<RectTransform>().sizeDelta.x > 100 && myPanel.GetComponent<RectTransform>().sizeDelta.y > 100)
				{
					myPanel.transform.GetChild(2).gameObject.SetActive(true);

					if (!Input.GetKey(KeyCode.LeftShift) && !Input.GetKey(KeyCode.RightShift))
					{
                        // After the peek area is finalised, the panel covers everything outside it
                        // and its own image turns fully transparent.
                        myPanel.GetComponent<PeekCoverScreen>().CoverNonPeekArea();
						myPanel.GetComponent<Image>().color = Color.clear;


						transform.GetChild(9).GetComponent<WhiteBoardButton>().ButtonDeselected();
                            whiteboardInteraction.whiteboardCursor = WhiteboardCursors.mouse;
                            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
                        SetBrushToNothing();
					}
				}
				else
				{
					Destroy(myPanel);
					whiteboardInteraction.whiteboardCursor = WhiteboardCursors.peek;
					whiteboardInteraction.ChangeTheCursor();
				}
			}

			else if (SelectedDrawTool == DrawTools.WWWLink)
			{
				// A link has no size check; panel 6 always opens once the link is placed.
				whiteboardInteraction.OpenPanel(6, true);

				if (!Input.GetKey(KeyCode.LeftShift) && !Input.GetKey(KeyCode.RightShift))
				{
					transform.GetChild(16).GetComponent<WhiteBoardButton>().ButtonDeselected();
                        whiteboardInteraction.whiteboardCursor = WhiteboardCursors.mouse;
                        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
                    SetBrushToNothing();
				}
			}

		}

		/// <summary>
		/// Stamps the brush square at points along the segment. Each step covers 1/distance of it,
		/// so a 10-pixel line gets roughly 11 stamps. When the two points are equal the step is
		/// infinite, and only the start is stamped.
		/// </summary>
		public void ColourBetween(Vector2 start_point, Vector2 end_point, int width, Color color)
		{

			//Get the distance from start to finish
			float distance = Vector2.Distance(start_point, end_point);
			Vector2 norm_direction = (start_point - end_point).normalized;

			//Calculate the interpolation step so that roughly every pixel along the line gets coloured
			float lerp_steps = 1 / distance;


			// Lerp moves from start_point toward end_point; the float steps can stop just short of
			// the end, where the next sample stamps it.
			for (float lerp = 0; lerp <= 1; lerp += lerp_steps)
			{
				Vector2 cur_position = Vector2.Lerp(start_point, end_point, lerp);
				MarkPixelsToColour(cur_position, width, color);
			}
		}

		/// <summary>
		/// Marks a (2t+1)-pixel square centred on the point into cur_colors; t = 3 gives 7x7 = 49
		/// pixels. It does not upload, so ApplyMarkedPixelChanges must follow.
		/// </summary>
		public void MarkPixelsToColour(Vector2 center_pixel, int pen_thickness, Color color_of_pen)
		{

			#region Figure out how many pixels we need to colour in each direction (x and y)

			int center_x = (int)center_pixel.x;
			int center_y = (int)center_pixel.y;

			for (int x = center_x - pen_thickness; x <= center_x + pen_thickness; x++)
			{

				//Check if the X wraps around the image, so we don't draw pixels on the other side of the image
				if (x >= drawable_texture.width || x < 0) continue;

				// Rows are not checked here; MarkPixelToChange drops those outside the buffer.
				for (int y = center_y - pen_thickness; y <= center_y + pen_thickness; y++)
				{
					MarkPixelToChange(x, y, color_of_pen);
				}
			}

			#endregion
		}

        /// <summary>
        /// Writes one colour into the shared cur_colors buffer, row-major with row 0 at the bottom.
        /// cur_colors must have been read from drawable_texture first.
        /// </summary>
        public void MarkPixelToChange(int x, int y, Color color)
        {
			// Example: on a 1920-wide texture, (10, 2) maps to 2 * 1920 + 10 = 3850.
			int array_pos = y * drawable_texture.width + x;
			// Indices outside the buffer, such as a y below 0 or past the top row, are skipped.
			if(array_pos >= cur_colors.Length || array_pos < 0) return;

			cur_colors[array_pos] = color;
		}

        /// <summary>
        /// Uploads the whole buffer and calls Apply so the GPU copy updates, then reassigns the
        /// texture to the active surface's RawImage.
        /// </summary>
        public void ApplyMarkedPixelChanges()
        {
			drawable_texture.SetPixels32(cur_colors);
			drawable_texture.Apply();
			if (ActiveDrawingArea == 0)
			{
				scrollableRawImage.texture = drawable_texture;
            }

            else if (ActiveDrawingArea == 1)
			{
				staticRawImage.texture = drawable_texture;
            }

            else if (ActiveDrawingArea == 2)
            {
                notepadRawImage.texture = drawable_texture;
            }

        }

		/// <summary>
		/// Paints a square straight into drawable_texture with SetPixel and a single Apply, without
		/// touching cur_colors.
		/// </summary>
		public void ColourPixels(Vector2 center_pixel, int pen_thickness, Color color_of_pen)
		{

			#region Figure out how many pixels we need to colour in each direction (x and y)

			int center_x = (int)center_pixel.x;
			int center_y = (int)center_pixel.y;

			for (int x = center_x - pen_thickness; x <= center_x + pen_thickness; x++)
			{

				for (int y = center_y - pen_thickness; y <= center_y + pen_thickness; y++)
				{
					drawable_texture.SetPixel(x, y, color_of_pen);
				}
			}

			drawable_texture.Apply();
			#endregion
		}

		/// <summary>
		/// Clears one texture (0, 1 or 2) or, with -1, all three; other values change nothing.
		/// </summary>
		public void ResetCanvas(int whichOne = -1) //whichOne here being 0,1 or 2 - the 3 different available colour textures
		{
			if (whichOne == 0 || whichOne == -1)
			{
				//Resetting scrollable Texture
				Color32[] fillPixels = new Color32[scrollableTexture.width * scrollableTexture.height];
				fillPixels.Fill(empty);
				scrollableTexture.SetPixels32(fillPixels);
				scrollableTexture.Apply();
			}

            if (whichOne == 1 || whichOne == -1)
			{
                //Resetting static Texture
                Color32[] fillPixels = new Color32[staticTexture.width * staticTexture.height];
				fillPixels.Fill(empty);
				staticTexture.SetPixels32(fillPixels);
				staticTexture.Apply();
			}

			if (whichOne == 2 || whichOne == -1)
			{
                //Resetting notepad texture
                Color32[] fillPixels = new Color32[notePadTexture.width * notePadTexture.height];
                fillPixels.Fill(empty);
				notePadTexture.SetPixels32(fillPixels);
				notePadTexture.Apply();
			}

			// Only a full reset clears the pending save flag.
			if (whichOne == -1)
			{
				weNeedToSaveTempCanvas = false;
			}


		}

		/// <summary>
		/// Clears the scrollable and static surfaces, restarts their undo history, and destroys
		/// every panel and link placed on them.
		/// </summary>
		public void EraseAllMain()
		{
			ResetCanvas(0);
			ResetCanvas(1);

			// The blank textures become the new slot 0, so undo cannot return to earlier drawings.
			undoStepsScrollable[0] = scrollableTexture.GetPixels32();
			undoStepsStatic[0] = staticTexture.GetPixels32();
			stepsTaken_main = 0;
			undoCounter_main = 0;
			undoButton.raycastTarget = false;
			undoButton.color = opaqueWhite;
			redoButton.raycastTarget = false;
			redoButton.color = opaqueWhite;
			weNeedToSaveTempCanvas = false;

			// Children are removed counting down from the last index, and none is skipped.
			for (int i = scrollableRawImage.transform.childCount - 1; i >= 0; i--)
			{
				Destroy(scrollableRawImage.transform.GetChild(i).gameObject);
			}

			for (int i = staticRawImage.transform.childCount - 1; i >= 0; i--)
			{
				Destroy(staticRawImage.transform.GetChild(i).gameObject);
			}

			SelectedDrawTool = DrawTools.None;
			current_brush = null;
		}

		/// <summary>
		/// Clears the notepad texture, lets NotePadManager reset its pages, closes the open panel
		/// with true and clears the tool and the undo and redo buttons.
		/// </summary>
		public void EraseAllNotePad()
		{

			ResetCanvas(2);


			notePadManager.ResetNotePad();
			whiteboardInteraction.CloseLastOpenPanel(true);
			SetBrushToNothing();
			undoButton.raycastTarget = false;
			undoButton.color = opaqueWhite;
			redoButton.raycastTarget = false;
			redoButton.color = opaqueWhite;
		}

		/// <summary>
		/// Leaves no active tool; BrushDown then only closes panels and clears selections.
		/// </summary>
		public void SetBrushToNothing()
		{
			SelectedDrawTool = DrawTools.None;
			current_brush = null;
		}


		/// <summary>
		/// Steps one snapshot back in the notepad page history while the notepad canvas is enabled,
		/// otherwise in the main history. It relies on the undo button being disabled when nothing
		/// is left to undo.
		/// </summary>
		public void UndoPainting()
		{
			if (whiteboardInteraction.NotePadCanvas.enabled)
			{
				int selectedPageIndex = notePadManager.pageIndex - 1;
				notepadBlocks[selectedPageIndex].undoCounter++;
				// Example: steps 3 with 1 undone shows slot 2.
				notePadTexture.SetPixels32(notepadBlocks[selectedPageIndex].undoStepsNotePadColor[notepadBlocks[selectedPageIndex].stepsTaken - notepadBlocks[selectedPageIndex].undoCounter]);
				notePadTexture.Apply();
				// At slot 0, the blank canvas, nothing is left to undo, so the button is disabled.
				if (notepadBlocks[selectedPageIndex].stepsTaken - notepadBlocks[selectedPageIndex].undoCounter == 0)
				{
					undoButton.raycastTarget = false;
					undoButton.color = opaqueWhite;
				}
				// The first undo in a run turns the redo button on.
				if (notepadBlocks[selectedPageIndex].undoCounter == 1)
				{
					redoButton.raycastTarget = true;
					redoButton.color = Color.white;
				}
			}
            else
            {
				// The main history restores both textures from the same slot, keeping them in
				// step.
				undoCounter_main++;
				if (stepsTaken_main - undoCounter_main == 0)
				{
					undoButton.raycastTarget = false;
					undoButton.color = opaqueWhite;
				}

				scrollableTexture.SetPixels32(undoStepsScrollable[stepsTaken_main - undoCounter_main]);
				scrollableTexture.Apply();
				staticTexture.SetPixels32(undoStepsStatic[stepsTaken_main - undoCounter_main]);
				staticTexture.Apply();

				if (undoCounter_main == 1)
                {
					redoButton.raycastTarget = true;
					redoButton.color = Color.white;
                }
			}
		}

		/// <summary>
		/// Moves one snapshot forward again; redo is disabled once the undone count reaches zero,
		/// the newest snapshot.
		/// </summary>
		public void RedoPainting()
		{
			if (whiteboardInteraction.NotePadCanvas.enabled)
			{
				int selectedPageIndex = notePadManager.pageIndex - 1;
				// Example: steps 3 with 2 undone becomes 1 undone and shows slot 2.
				notepadBlocks[selectedPageIndex].undoCounter--;
				notePadTexture.SetPixels32(notepadBlocks[selectedPageIndex].undoStepsNotePadColor[notepadBlocks[selectedPageIndex].stepsTaken - notepadBlocks[selectedPageIndex].undoCounter]);
				notePadTexture.Apply();

				if (notepadBlocks[selectedPageIndex].undoCounter == 0)
				{
					redoButton.raycastTarget = false;
					redoButton.color = undoButton.color = opaqueWhite;
				}
			}
			else
			{
				undoCounter_main--;
				scrollableTexture.SetPixels32(undoStepsScrollable[stepsTaken_main - undoCounter_main]);
				scrollableTexture.Apply();
				staticTexture.SetPixels32(undoStepsStatic[stepsTaken_main - undoCounter_main]);
				staticTexture.Apply();
                if (undoCounter_main == 0)
                {
                    redoButton.raycastTarget = false;
                    redoButton.color = undoButton.color = opaqueWhite;
                }

            }
			// A redo always leaves at least one step to undo, so the undo button is enabled after
			// either branch.
			undoButton.raycastTarget = true;
			undoButton.color = undoButton.color = Color.white;

		}
    }
}
