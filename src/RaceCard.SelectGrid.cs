/*
 * Lays out the race-card screen's clickable areas and draws the highlights for the runner grid.
 * Init_Button turns fixed layout coordinates into scaled Rect fields through PubF.ALeft, ATop,
 * AWidth and AHeight. The two draw methods read those Rects on each GUI pass, so Init_Button has
 * to run before either of them. DrawSelectGrid marks the cells chosen in the active column
 * (lSelGrid) for runners that are not scratched in race RunV.gRacNo. DrawSelectGridMouseOver
 * lights one hovered row and, after a delay counted in SelectGridMouseOverInterval, adds a zoomed
 * tag with that cell's value. The arrays here are filled from index 1; slot 0 is never assigned in
 * this code.
 */
using UnityEngine;
public partial class RaceCard : MonoBehaviour
{

	/// <summary>
	/// Rebuilds the button rectangles from coordinates in the scaled layout space and resets input
	/// state, so it can be called again to refresh positions after the scale PubF applies changes.
	/// </summary>
	public virtual void  Init_Button ()
	{
		int a;
		
		// Zeroes the input axes for this frame and limits touch to a single finger before the
		// buttons are laid out, so one press maps to at most one hit rectangle.
		Input.ResetInputAxes ();
		Input.multiTouchEnabled = false;
		
		// Clears the last-button string and interval kept in PubF, so button state from an earlier
		// screen does not carry into this one.
		PubF.gButLastStr = "";
		PubF.gButInterval = 0;

		// Top toolbar: all eight buttons are 70 by 75 at y 5, but their x order is not the order
		// written here; from left to right it is DefaultTips 345, Help 424, SelectRace 499, Save
		// 579, SelectAll 654, Undo 728, Run 804, Back 879.
		ButHelp = new Rect (PubF.ALeft (424), PubF.ATop (5), PubF.AWidth (70), PubF.AHeight (75));
		ButSelectRace = new Rect (PubF.ALeft (499), PubF.ATop (5), PubF.AWidth (70), PubF.AHeight (75));
		ButDefaultTips = new Rect (PubF.ALeft (345), PubF.ATop (5), PubF.AWidth (70), PubF.AHeight (75));
		ButSave = new Rect (PubF.ALeft (579), PubF.ATop (5), PubF.AWidth (70), PubF.AHeight (75));
		ButSelectAll = new Rect (PubF.ALeft (654), PubF.ATop (5), PubF.AWidth (70), PubF.AHeight (75));
		ButUndo = new Rect (PubF.ALeft (728), PubF.ATop (5), PubF.AWidth (70), PubF.AHeight (75));
		ButRun = new Rect (PubF.ALeft (804), PubF.ATop (5), PubF.AWidth (70), PubF.AHeight (75));
		ButBack = new Rect (PubF.ALeft (879), PubF.ATop (5), PubF.AWidth (70), PubF.AHeight (75));

		// Race picker as two columns (x 512 and 690) of six rows spaced 78 apart from y 117, with
		// odd races on the left and even races on the right; for example, race 7 is in row 4 at
		// 117 + 3*78 = 351.
		ButRaceNo [1] = new Rect (PubF.ALeft (512), PubF.ATop (117), PubF.AWidth (170), PubF.AHeight (70));
		ButRaceNo [2] = new Rect (PubF.ALeft (690), PubF.ATop (117), PubF.AWidth (170), PubF.AHeight (70));
		ButRaceNo [3] = new Rect (PubF.ALeft (512), PubF.ATop (195), PubF.AWidth (170), PubF.AHeight (70));
		ButRaceNo [4] = new Rect (PubF.ALeft (690), PubF.ATop (195), PubF.AWidth (170), PubF.AHeight (70));
		ButRaceNo [5] = new Rect (PubF.ALeft (512), PubF.ATop (273), PubF.AWidth (170), PubF.AHeight (70));
		ButRaceNo [6] = new Rect (PubF.ALeft (690), PubF.ATop (273), PubF.AWidth (170), PubF.AHeight (70));
		ButRaceNo [7] = new Rect (PubF.ALeft (512), PubF.ATop (351), PubF.AWidth (170), PubF.AHeight (70));
		ButRaceNo [8] = new Rect (PubF.ALeft (690), PubF.ATop (351), PubF.AWidth (170), PubF.AHeight (70));
		ButRaceNo [9] = new Rect (PubF.ALeft (512), PubF.ATop (429), PubF.AWidth (170), PubF.AHeight (70));
		ButRaceNo [10] = new Rect (PubF.ALeft (690), PubF.ATop (429), PubF.AWidth (170), PubF.AHeight (70));
		ButRaceNo [11] = new Rect (PubF.ALeft (512), PubF.ATop (507), PubF.AWidth (170), PubF.AHeight (70));
		ButRaceNo [12] = new Rect (PubF.ALeft (690), PubF.ATop (507), PubF.AWidth (170), PubF.AHeight (70));

		ButSelectRaceBack = new Rect (PubF.ALeft (797), PubF.ATop (592), PubF.AWidth (52), PubF.AHeight (37));



		// Each runner row is 38 high, starting at 108, so row a begins at 108 + (a-1)*38; for
		// example, row 3 begins at 184. The loop bound comes from ButDraw.Length, so the other
		// eight column arrays must be at least that long.
		for (a = 1; a < ButDraw.Length; a++) {
			ButHorseName [a] = new Rect (PubF.ALeft (0), PubF.ATop (108 + (a - 1) * 38), PubF.AWidth (299), PubF.AHeight (38));
			ButDraw [a] = new Rect (PubF.ALeft (300), PubF.ATop (108 + (a - 1) * 38), PubF.AWidth (59), PubF.AHeight (38));
			ButWeight [a] = new Rect (PubF.ALeft (360), PubF.ATop (108 + (a - 1) * 38), PubF.AWidth (49), PubF.AHeight (38));
			ButJockey [a] = new Rect (PubF.ALeft (410), PubF.ATop (108 + (a - 1) * 38), PubF.AWidth (165), PubF.AHeight (38));
			ButAbility [a] = new Rect (PubF.ALeft (576), PubF.ATop (108 + (a - 1) * 38), PubF.AWidth (73), PubF.AHeight (38));
			ButMinDistance [a] = new Rect (PubF.ALeft (650), PubF.ATop (108 + (a - 1) * 38), PubF.AWidth (62), PubF.AHeight (38));
			ButMaxDistance [a] = new Rect (PubF.ALeft (722), PubF.ATop (108 + (a - 1) * 38), PubF.AWidth (62), PubF.AHeight (38));
			ButCondition [a] = new Rect (PubF.ALeft (784), PubF.ATop (108 + (a - 1) * 38), PubF.AWidth (77), PubF.AHeight (38));
			ButRunningMethod [a] = new Rect (PubF.ALeft (862), PubF.ATop (108 + (a - 1) * 38), PubF.AWidth (98), PubF.AHeight (38));
		}
		
		// Draw popup: one 38-high entry per value, placed just right of the Draw column at x 361.
		for (a = 1; a < ButPopDraw.Length; a++) {
			ButPopDraw [a] = new Rect (PubF.ALeft (361), PubF.ATop (108 + (a - 1) * 38), PubF.AWidth (93), PubF.AHeight (38));
		}
		
		// Weight popup wraps into a second column after 14 entries. Entry 15 starts again at the
		// top at x 503 (108 + 0*38), and entry 16 sits at 146.
		for (a = 1; a < ButPopWeight.Length; a++) {
			if (a <= 14) {
				ButPopWeight [a] = new Rect (PubF.ALeft (410), PubF.ATop (108 + (a - 1) * 38), PubF.AWidth (93), PubF.AHeight (38));
			} else {
				ButPopWeight [a] = new Rect (PubF.ALeft (503), PubF.ATop (108 + (a - 15) * 38), PubF.AWidth (93), PubF.AHeight (38));
			}
		}
		
		// Jockey popup uses the same 14-entry wrap as the weight popup, with 176-wide entries in
		// columns at x 577 and 753.
		for (a = 1; a < ButPopJockey.Length; a++) {
			if (a <= 14) {
				ButPopJockey [a] = new Rect (PubF.ALeft (577), PubF.ATop (108 + (a - 1) * 38), PubF.AWidth (176), PubF.AHeight (38));
			} else {
				ButPopJockey [a] = new Rect (PubF.ALeft (753), PubF.ATop (108 + (a - 15) * 38), PubF.AWidth (176), PubF.AHeight (38));
			}
		}
		
		for (a = 1; a < ButPopCondition.Length; a++) {
			ButPopCondition [a] = new Rect (PubF.ALeft (863), PubF.ATop (108 + (a - 1) * 38), PubF.AWidth (93), PubF.AHeight (38));
		}

		// Distance popups use double-height entries of 76. This loop also fills ButPopMaxDistance
		// with the bound from ButPopMinDistance.Length, so the max array must be at least as long.
		for (a = 1; a < ButPopMinDistance.Length; a++) {
			ButPopMinDistance [a] = new Rect (PubF.ALeft (518), PubF.ATop (108+(a-1) * 76), PubF.AWidth (131), PubF.AHeight (76));
			ButPopMaxDistance [a] = new Rect (PubF.ALeft (784), PubF.ATop (108+(a-1) * 76), PubF.AWidth (131), PubF.AHeight (76));
		}
		
		// Ability entries start at 184 rather than 108, which leaves the first 76 units for the up
		// arrow below. The down arrow starts at 564, so the space between the arrows holds ten
		// 38-high entries (184 to 564).
		for (a = 1; a < ButPopAbility.Length; a++) {
			ButPopAbility [a] = new Rect (PubF.ALeft (650), PubF.ATop (184 + (a-1)*38), PubF.AWidth (133), PubF.AHeight (38));
		}
		ButPopAbilityUp = new Rect (PubF.ALeft (650), PubF.ATop (108), PubF.AWidth (133), PubF.AHeight (76));
		ButPopAbilityDown = new Rect (PubF.ALeft (650), PubF.ATop (564), PubF.AWidth (133), PubF.AHeight (76));
		
		// Running-method popup entries are 76 high and stack down from y 108.
		for (a = 1; a < ButPopRunningMethod.Length; a++) {
			ButPopRunningMethod [a] = new Rect (PubF.ALeft (731), PubF.ATop (108 + (a - 1) * 76), PubF.AWidth (131), PubF.AHeight (76));
		}






		// Three equal case buttons along the bottom, each 293 wide, with their left edges 311
		// apart.
		ButCase1 = new Rect (PubF.ALeft (22), PubF.ATop (474), PubF.AWidth (293), PubF.AHeight (147));
		ButCase2 = new Rect (PubF.ALeft (333), PubF.ATop (474), PubF.AWidth (293), PubF.AHeight (147));
		ButCase3 = new Rect (PubF.ALeft (644), PubF.ATop (474), PubF.AWidth (293), PubF.AHeight (147));

		// Rectangles for the how-to-play pages and their close control.
		ButHowToPlayNext = new Rect (PubF.ALeft (798), PubF.ATop (587), PubF.AWidth (162), PubF.AHeight (53));
		ButHowToPlayClose = new Rect (PubF.ALeft (900), PubF.ATop (368), PubF.AWidth (60), PubF.AHeight (80));







		// Help menu entries and the close control for the help menu.
		ButHelp1 = new Rect (PubF.ALeft (250), PubF.ATop (228), PubF.AWidth (464), PubF.AHeight (89));
		ButHelp2 = new Rect (PubF.ALeft (250), PubF.ATop (330), PubF.AWidth (424), PubF.AHeight (89));

		ButHelpMainClose = new Rect (PubF.ALeft (690), PubF.ATop (397), PubF.AWidth (60), PubF.AHeight (60));




		// Controls for the help pages: close at the top right, and left and right arrows for
		// paging near the bottom corners.
		ButHelpClose = new Rect (PubF.ALeft (855), PubF.ATop (34), PubF.AWidth (75), PubF.AHeight (50));
		ButHelpLeft = new Rect (PubF.ALeft (39), PubF.ATop (560), PubF.AWidth (106), PubF.AHeight (50));
		ButHelpRight = new Rect (PubF.ALeft (820), PubF.ATop (560), PubF.AWidth (106), PubF.AHeight (50));







		// Save confirmation dialog: yes and no sit side by side at y 381, with a close control at
		// its top right.
		ButSaveYes = new Rect (PubF.ALeft (311), PubF.ATop (381), PubF.AWidth (124), PubF.AHeight (55));
		ButSaveNo = new Rect (PubF.ALeft (528), PubF.ATop (381), PubF.AWidth (124), PubF.AHeight (55));
		ButSaveClose = new Rect (PubF.ALeft (670), PubF.ATop (217), PubF.AWidth (62), PubF.AHeight (40));
		
		ButCloseTips = new Rect (PubF.ALeft (526), PubF.ATop (599), PubF.AWidth (48), PubF.AHeight (41));




		// ButFBRefresh and ButFBLogout use the same rectangles as ButFriendRefresh and
		// ButFriendLogout further down, so each pair overlaps and only the set being drawn should
		// be hit-tested.
		ButFBRefresh = new Rect (PubF.ALeft (264), PubF.ATop (599), PubF.AWidth (48), PubF.AHeight (41));
		ButFBLogout = new Rect (PubF.ALeft (321), PubF.ATop (599), PubF.AWidth (48), PubF.AHeight (41));

		ButFBLogin = new Rect (PubF.ALeft (310), PubF.ATop (302), PubF.AWidth (220), PubF.AHeight (56));



		// ButFriendLogin and ButFriendAddConfirm below share one rectangle, so the same spot
		// serves both panels.
		ButFriendLogin = new Rect (PubF.ALeft (267), PubF.ATop (384), PubF.AWidth (301), PubF.AHeight (44));
		ButFriendRegister = new Rect (PubF.ALeft (409), PubF.ATop (451), PubF.AWidth (158), PubF.AHeight (40));

		ButFriendRefresh = new Rect (PubF.ALeft (264), PubF.ATop (599), PubF.AWidth (48), PubF.AHeight (41));
		ButFriendLogout = new Rect (PubF.ALeft (321), PubF.ATop (599), PubF.AWidth (48), PubF.AHeight (41));
		ButFriendAdd = new Rect (PubF.ALeft (381), PubF.ATop (599), PubF.AWidth (48), PubF.AHeight (41));

		ButFriendAddConfirm = new Rect (PubF.ALeft (267), PubF.ATop (384), PubF.AWidth (301), PubF.AHeight (44));
		ButFriendAddConfirmExit = new Rect (PubF.ALeft (459), PubF.ATop (454), PubF.AWidth (110), PubF.AHeight (40));

		ButRegisterOK = new Rect (PubF.ALeft (267), PubF.ATop (461), PubF.AWidth (157), PubF.AHeight (40));
		ButRegisterBack = new Rect (PubF.ALeft (464), PubF.ATop (461), PubF.AWidth (102), PubF.AHeight (40));




		// Close controls for the message box and the input-hints panel.
		ButMessageQuit = new Rect (PubF.ALeft (678), PubF.ATop (192), PubF.AWidth (60), PubF.AHeight (60));

		ButInputHintsClose = new Rect (PubF.ALeft (445), PubF.ATop (249), PubF.AWidth (66), PubF.AHeight (63));
		ButInputHintsClick = new Rect (PubF.ALeft (100), PubF.ATop (446), PubF.AWidth (66), PubF.AHeight (60));

		// Tip selectors at the top, 67 by 83. Slot 4 gets a 1-by-1 Rect just off the top-left
		// corner, given in raw units rather than scaled ones, so it is effectively out of reach.
		ButSelectTip [1] = new Rect (PubF.ALeft (270), PubF.ATop (93), PubF.AWidth (67), PubF.AHeight (83));
		ButSelectTip [2] = new Rect (PubF.ALeft (346), PubF.ATop (93), PubF.AWidth (67), PubF.AHeight (83));
		ButSelectTip [3] = new Rect (PubF.ALeft (423), PubF.ATop (93), PubF.AWidth (67), PubF.AHeight (83));
		ButSelectTip [4] = new Rect (-2, -2, 1, 1);

		// System tip list rows are 38 high, starting at y 212.
		for (a = 1; a < ButSystemTip.Length; a++) {
			ButSystemTip[a] = new Rect (PubF.ALeft (264), PubF.ATop (212+(a-1)*38), PubF.AWidth (308), PubF.AHeight (38));
		}

		// User tip rows use the same rows as system tips but are narrower, with a delete button
		// beside each. ButUserInputDelete must be at least as long as ButUserInputTip.
		for (a = 1; a < ButUserInputTip.Length; a++) {
			ButUserInputTip [a] = new Rect (PubF.ALeft (264), PubF.ATop (212+(a-1)*38), PubF.AWidth (244), PubF.AHeight (38));
			ButUserInputDelete [a] = new Rect (PubF.ALeft (514), PubF.ATop (212+(a-1)*38), PubF.AWidth (62), PubF.AHeight (38));
		}
	}
	
	

	/// <summary>
	/// Draws the selected-state overlays (the textures ending in _2) for each row whose flag in the
	/// active column's selection array equals 1. lSelGrid 1 to 8 picks the column; any other value
	/// draws nothing. Each overlay takes its position from the cell Rect but its size from the
	/// texture's pixel size, scaled through AWidth and AHeight.
	/// </summary>
	public virtual void DrawSelectGrid ()
	{
		int a;
		for (a = 1; a < ButDraw.Length; a++) {
			// A nonzero scratch value for [race, row] skips the row completely, so scratched
			// runners never show as selected even when their flag is set.
			if (StartupF.gSRunScratch [RunV.gRacNo, a] == 0) {
				switch (lSelGrid) {
				case 1:
					// A selected cell lights both the horse-name cell and the column's own cell,
					// so the row stays readable while that column is active.
					if (lSelDraw [a] == 1) {
						GUI.DrawTexture (new Rect (ButHorseName [a].xMin, ButHorseName [a].yMin, PubF.AWidth (Texgrid_light_HorseName_2.width), 
							PubF.AHeight (Texgrid_light_HorseName_2.height)), Texgrid_light_HorseName_2);
						GUI.DrawTexture (new Rect (ButDraw [a].xMin, ButDraw [a].yMin, PubF.AWidth (Texgrid_light_Draw_2.width), 
							PubF.AHeight (Texgrid_light_Draw_2.height)), Texgrid_light_Draw_2);
					}
					break;
				case 2:
					if (lSelWeight [a] == 1) {
						GUI.DrawTexture (new Rect (ButHorseName [a].xMin, ButHorseName [a].yMin, PubF.AWidth (Texgrid_light_HorseName_2.width), 
							PubF.AHeight (Texgrid_light_HorseName_2.height)), Texgrid_light_HorseName_2);
						GUI.DrawTexture (new Rect (ButWeight [a].xMin, ButWeight [a].yMin, PubF.AWidth (Texgrid_light_Wt_2.width), 
							PubF.AHeight (Texgrid_light_Wt_2.height)), Texgrid_light_Wt_2);
					}
					break;
				case 3:
					if (lSelJockey [a] == 1) {
						GUI.DrawTexture (new Rect (ButHorseName [a].xMin, ButHorseName [a].yMin, PubF.AWidth (Texgrid_light_HorseName_2.width), 
							PubF.AHeight (Texgrid_light_HorseName_2.height)), Texgrid_light_HorseName_2);
						GUI.DrawTexture (new Rect (ButJockey [a].xMin, ButJockey [a].yMin, PubF.AWidth (Texgrid_light_Jockey_2.width), 
							PubF.AHeight (Texgrid_light_Jockey_2.height)), Texgrid_light_Jockey_2);
					}
					break;

				case 4:
					if (lSelAbility [a] == 1) {
						GUI.DrawTexture (new Rect (ButHorseName [a].xMin, ButHorseName [a].yMin, PubF.AWidth (Texgrid_light_HorseName_2.width), 
							PubF.AHeight (Texgrid_light_HorseName_2.height)), Texgrid_light_HorseName_2);
						GUI.DrawTexture (new Rect (ButAbility [a].xMin, ButAbility [a].yMin, PubF.AWidth (Texgrid_light_Ability_2.width), 
							PubF.AHeight (Texgrid_light_Ability_2.height)), Texgrid_light_Ability_2);
					}
					break;
				case 5:
					if (lSelMinDistance [a] == 1) {
						GUI.DrawTexture (new Rect (ButHorseName [a].xMin, ButHorseName [a].yMin, PubF.AWidth (Texgrid_light_HorseName_2.width), 
							PubF.AHeight (Texgrid_light_HorseName_2.height)), Texgrid_light_HorseName_2);
						GUI.DrawTexture (new Rect (ButMinDistance [a].xMin, ButMinDistance [a].yMin, PubF.AWidth (Texgrid_light_Distance_2.width), 
							PubF.AHeight (Texgrid_light_Distance_2.height)), Texgrid_light_Distance_2);
					}
					break;
				case 6:
					if (lSelMaxDistance [a] == 1) {
						GUI.DrawTexture (new Rect (ButHorseName [a].xMin, ButHorseName [a].yMin, PubF.AWidth (Texgrid_light_HorseName_2.width), 
							PubF.AHeight (Texgrid_light_HorseName_2.height)), Texgrid_light_HorseName_2);
						GUI.DrawTexture (new Rect (ButMaxDistance [a].xMin, ButMaxDistance [a].yMin, PubF.AWidth (Texgrid_light_Distance_2.width), 
							PubF.AHeight (Texgrid_light_Distance_2.height)), Texgrid_light_Distance_2);
					}
					break;
				case 7:
					if (lSelCondition [a] == 1) {
						GUI.DrawTexture (new Rect (ButHorseName [a].xMin, ButHorseName [a].yMin, PubF.AWidth (Texgrid_light_HorseName_2.width), 
							PubF.AHeight (Texgrid_light_HorseName_2.height)), Texgrid_light_HorseName_2);
						GUI.DrawTexture (new Rect (ButCondition [a].xMin, ButCondition [a].yMin, PubF.AWidth (Texgrid_light_Condition_2.width), 
							PubF.AHeight (Texgrid_light_Condition_2.height)), Texgrid_light_Condition_2);
					}
					break;
				case 8:
					if (lSelRunningMethod [a] == 1) {
						GUI.DrawTexture (new Rect (ButHorseName [a].xMin, ButHorseName [a].yMin, PubF.AWidth (Texgrid_light_HorseName_2.width), 
							PubF.AHeight (Texgrid_light_HorseName_2.height)), Texgrid_light_HorseName_2);
						GUI.DrawTexture (new Rect (ButRunningMethod [a].xMin, ButRunningMethod [a].yMin, PubF.AWidth (Texgrid_light_Style_2.width), 
							PubF.AHeight (Texgrid_light_Style_2.height)), Texgrid_light_Style_2);
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// The lSelGrid parameter hides the field of the same name, so the caller chooses the column
	/// and x is the hovered row. The hover delay is held in SelectGridMouseOverInterval, which this
	/// method only ever increases and never resets.
	/// </summary>
	public virtual void DrawSelectGridMouseOver (int lSelGrid, int x)
	{
		bool bIsStop=true;

		// The tag shows only on calls where the counter is already at least 1000. The call that
		// pushes it past 1000 still returns without a tag. For example, with gTimeElapsed at 16
		// per call, the total reaches 1008 on call 63, and the tag first appears on call 64.
		if (SelectGridMouseOverInterval >= 1000) {
			bIsStop=true;
		} else {
			SelectGridMouseOverInterval=SelectGridMouseOverInterval+RunV.gTimeElapsed;
			bIsStop=false;
		}


		// White leaves the textures unmodified. GUI.color is a shared GUI setting, so it is
		// restored to lDefaultColor at the end.
		GUI.color = Color.white;

		// The name cell of the hovered row is always lit, whatever the column; the plain textures
		// here mark hover, and the _2 textures mark selection.
		GUI.DrawTexture (new Rect (ButHorseName [x].xMin, ButHorseName [x].yMin, PubF.AWidth (Texgrid_light_HorseName.width), 
							PubF.AHeight (Texgrid_light_HorseName.height)), Texgrid_light_HorseName);
#region switch lSelGrid
		switch (lSelGrid) {
		case 1:
			GUI.DrawTexture (new Rect (ButDraw [x].xMin, ButDraw [x].yMin, PubF.AWidth (Texgrid_light_Draw.width), 
								PubF.AHeight (Texgrid_light_Draw.height)), Texgrid_light_Draw);
			// The tag waits for the hover delay; before then only the column highlight is drawn.
			if(bIsStop)
				DrawTag (x,ButDraw [x],TexS_ZOOM,StartupF.gSRunDraw [RunV.gRacNo, x].ToString (), 172, 115, 190, 150,lWhiteColor,lDefaultColor,2,2);
			break;
		case 2:
			// The weight tag shows the stored handicap weight for this race and row as plain text.
			GUI.DrawTexture (new Rect (ButWeight [x].xMin, ButWeight [x].yMin, PubF.AWidth (Texgrid_light_Wt.width), 
								PubF.AHeight (Texgrid_light_Wt.height)), Texgrid_light_Wt);
			if(bIsStop)
				DrawTag (x,ButWeight [x],TexS_ZOOM,StartupF.gSRunHandWeight [RunV.gRacNo, x].ToString (), 172, 115, 190, 150,lWhiteColor,lDefaultColor,2,2);
			break;
		case 3:
			GUI.DrawTexture (new Rect (ButJockey [x].xMin, ButJockey [x].yMin, PubF.AWidth (Texgrid_light_Jockey.width), 
								PubF.AHeight (Texgrid_light_Jockey.height)), Texgrid_light_Jockey);
			if(bIsStop)
			{
				// RunV.gLang equal to 1 shows gSRunJockeyEName, and any other value shows
				// gSRunJockeyCName. Both use the wider TexL_ZOOM background and larger size
				// arguments than the other columns, and each has its own last two scale factors.
				if(RunV.gLang==1)
					DrawTag (x,ButJockey [x],TexL_ZOOM,StartupF.gSRunJockeyEName [RunV.gRacNo, x].ToString (), 338, 115, 356, 150, lWhiteColor,lDefaultColor,1.35f,1.95f);
				else
					DrawTag (x,ButJockey [x],TexL_ZOOM,StartupF.gSRunJockeyCName [RunV.gRacNo, x].ToString (), 338, 115, 356, 150, lWhiteColor,lDefaultColor,1.95f,1.8f);

			}
			break;
		case 4:
			GUI.DrawTexture (new Rect (ButAbility [x].xMin, ButAbility [x].yMin, PubF.AWidth (Texgrid_light_Ability.width), 
								PubF.AHeight (Texgrid_light_Ability.height)), Texgrid_light_Ability);
			if(bIsStop)
				DrawTag (x,ButAbility [x],TexS_ZOOM,StartupF.gSRunAbility [RunV.gRacNo, x].ToString (), 172, 115, 190, 150,lWhiteColor,lDefaultColor,2,2);
			break;
		case 5:
			GUI.DrawTexture (new Rect (ButMinDistance [x].xMin, ButMinDistance [x].yMin, PubF.AWidth (Texgrid_light_Distance.width), 
								PubF.AHeight (Texgrid_light_Distance.height)), Texgrid_light_Distance);
			// Distance values are shown with "m" appended; the stored number itself is unchanged.
			if(bIsStop)
				DrawTag (x,ButMinDistance [x],TexS_ZOOM,StartupF.gSRunMinDistance [RunV.gRacNo, x]+"m", 172, 115, 190, 150,lWhiteColor,lDefaultColor,2,2);
			break;
		case 6:
			GUI.DrawTexture (new Rect (ButMaxDistance [x].xMin, ButMaxDistance [x].yMin, PubF.AWidth (Texgrid_light_Distance.width), 
								PubF.AHeight (Texgrid_light_Distance.height)), Texgrid_light_Distance);
			if(bIsStop)
				DrawTag (x,ButMaxDistance [x],TexS_ZOOM,StartupF.gSRunMaxDistance [RunV.gRacNo, x]+"m", 172, 115, 190, 150,lWhiteColor,lDefaultColor,2,2);
			break;
		case 7:
			GUI.DrawTexture (new Rect (ButCondition [x].xMin, ButCondition [x].yMin, PubF.AWidth (Texgrid_light_Condition.width), 
								PubF.AHeight (Texgrid_light_Condition.height)), Texgrid_light_Condition);
			// The stored condition code is converted to display text by getCondition before it
			// goes into the tag.
			if(bIsStop)
				DrawTag (x,ButCondition [x],TexS_ZOOM,getCondition(StartupF.gSRunCondition [RunV.gRacNo, x]), 172, 115, 190, 150,lWhiteColor,lDefaultColor,2,2);
			break;
		case 8:
			GUI.DrawTexture (new Rect (ButRunningMethod [x].xMin, ButRunningMethod [x].yMin, PubF.AWidth (Texgrid_light_Style.width), 
								PubF.AHeight (Texgrid_light_Style.height)), Texgrid_light_Style);
			// Running method shows an image rather than text: the stored code indexes Texstyle, so
			// each code must be a valid index into that array.
			if(bIsStop)
				DrawTagRunningMethod (x,ButRunningMethod [x],TexS_ZOOM,Texstyle [StartupF.gSRunRunningMethod [RunV.gRacNo, x]], 172, 115, 190, 150);
			break;
		}
#endregion
		// Restores the colour that was set to white above, so later GUI drawing in the same pass
		// is not affected.
		GUI.color = lDefaultColor;
	}
}
