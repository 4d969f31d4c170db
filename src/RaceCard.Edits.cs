/*
 * Handles editing of one race's runners on the race card: touch scrolling, row selection in eight
 * per-column selection arrays, applying a picked value to the selected rows, and undoing those
 * edits. SelecGrid or SelectAll mark rows with 1 in lSelDraw, lSelWeight, lSelJockey, lSelAbility,
 * lSelMinDistance, lSelMaxDistance, lSelCondition or lSelRunningMethod. A Change method then
 * writes into the StartupF arrays for race RunV.gRacNo. Before any value changes, each Change
 * method builds a RunV.gSep-delimited snapshot and pushes it onto lUndoList through SaveUndoList.
 * UndoProcess pops the newest snapshot and parses it back in the same field order.
 */
using System;
using UnityEngine;

public partial class RaceCard : MonoBehaviour
{
	/// <summary>
	/// Returns true only when a touch moved inside the scrollable region on device types 1 or 2,
	/// adding the vertical touch delta to lFBScrollPos.y. Every other case returns false and leaves
	/// the scroll position unchanged.
	/// </summary>
	public virtual bool MouseMove()
	{
		Event current = Event.current;
		// The press position is reset to (-100, -100) on every call, so a position from an earlier
		// frame is never reused once the left button is released.
		lPressPos.x = -100;
		lPressPos.y = -100;
		if (Input.GetMouseButton(0))
		{
			lPressPos.x = current.mousePosition.x;
			lPressPos.y = current.mousePosition.y;
		}
		// The region bounds are given in the reference layout and converted through PubF.ATop and
		// PubF.ALeft. Both axes and the device type must all match before the first touch is read.
		if (lPressPos.y >= PubF.ATop(215) && lPressPos.y <= PubF.ATop(594) && lPressPos.x >= PubF.ALeft(264) && lPressPos.x <= PubF.ALeft(545) && ((PubF.gDevice == 1) || (PubF.gDevice == 2)))
		{
			Touch touch = Input.touches[0];
			if (touch.phase == TouchPhase.Moved)
			{
				// The raw touch delta is added without clamping, so any limit on lFBScrollPos.y
				// must be applied by whatever reads it.
				lFBScrollPos.y += touch.deltaPosition.y;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Records the current left-button press position in lPressPos using the same reset as
	/// MouseMove, and returns isPress.
	/// </summary>
	public virtual bool MouseDown()
	{
		Event current = Event.current;
		lPressPos.x = -100;
		lPressPos.y = -100;
		if (Input.GetMouseButton(0))
		{
			lPressPos.x = current.mousePosition.x;
			lPressPos.y = current.mousePosition.y;
		}
		else
		{
			PubF.gButLastStr = string.Empty;
			PubF.gButInterval = 0;
		}
		isPress = false;
		if (RaceCard.gRaceCardScreen == 1)
		{
		}
		return isPress;
	}

	/// <summary>
	/// Maps a numeric condition to a letter grade, using bands six wide that fall from A+ at 85 or
	/// more down to E+ at 13 to 18. For example, 50 falls in the 49 to 54 band and gives "C+", and
	/// 30 gives "D".
	/// </summary>
	public virtual string getCondition(int lCondition)
	{
		string result = null;
		if (lCondition >= 85)
		{
			result = new string('A', 1) + new string('+', 1);
		}
		else if (lCondition >= 79 && lCondition <= 84)
		{
			result = new string('A', 1);
		}
		else if (lCondition >= 73 && lCondition <= 79)
		{
			// The value 79 is already taken by the A branch above, so this branch only receives 73
			// to 78.
			result = new string('A', 1) + new string('-', 1);
		}
		else if (lCondition >= 67 && lCondition <= 72)
		{
			result = new string('B', 1) + new string('+', 1);
		}
		else if (lCondition >= 61 && lCondition <= 66)
		{
			result = new string('B', 1);
		}
		else if (lCondition >= 55 && lCondition <= 60)
		{
			result = new string('B', 1) + new string('-', 1);
		}
		else if (lCondition >= 49 && lCondition <= 54)
		{
			result = new string('C', 1) + new string('+', 1);
		}
		else if (lCondition >= 43 && lCondition <= 48)
		{
			result = new string('C', 1);
		}
		else if (lCondition >= 37 && lCondition <= 42)
		{
			result = new string('C', 1) + new string('-', 1);
		}
		else if (lCondition >= 31 && lCondition <= 36)
		{
			result = new string('D', 1) + new string('+', 1);
		}
		else if (lCondition >= 25 && lCondition <= 30)
		{
			result = new string('D', 1);
		}
		else if (lCondition >= 19 && lCondition <= 24)
		{
			result = new string('D', 1) + new string('-', 1);
		}
		else if (lCondition >= 13 && lCondition <= 18)
		{
			result = new string('E', 1) + new string('+', 1);
		}
		else
		{
			// Every value below 13 ends here, including zero and negative numbers, so the result
			// is never null.
			result = new string('E', 1);
		}
		return result;
	}

	/// <summary>
	/// Toggles row lGridNo in selection column lSelGrid (1 draw, 2 weight, 3 jockey, 4 ability, 5
	/// min distance, 6 max distance, 7 condition, 8 running method). It then recomputes that
	/// column's PopMenu flag, which is true while at least one row is selected. Values of lSelGrid
	/// outside 1 to 8 only clear the other columns.
	/// </summary>
	public virtual void SelecGrid(int lSelGrid, int lGridNo)
	{
		// Passing lSelGrid as the column to spare clears every other column first, so selections
		// never span two columns at once.
		ClearAllSelectGrid(0, lSelGrid);
		int num = lSelGrid;
		int num2;
		if (num == 1)
		{
			if (lSelDraw[lGridNo] == 0)
			{
				// Turning on a draw row first clears all draw rows, so the draw column holds at
				// most one selected row. SwapDrawNo depends on this because it acts on a single
				// runner.
				ClearAllSelectGrid(1, 0);
				lSelDraw[lGridNo] = 1;
			}
			else
			{
				lSelDraw[lGridNo] = 0;
			}
			lSelDrawPopMenu = false;
			// Index 0 is never used as a row; every scan starts at 1.
			for (num2 = 1; num2 < lSelDraw.Length; num2++)
			{
				if (lSelDraw[num2] == 1)
				{
					lSelDrawPopMenu = true;
					break;
				}
			}
		}
		else if (num == 2)
		{
			if (lSelWeight[lGridNo] == 0)
			{
				lSelWeight[lGridNo] = 1;
			}
			else
			{
				lSelWeight[lGridNo] = 0;
			}
			lSelWeightPopMenu = false;
			for (num2 = 1; num2 < lSelWeight.Length; num2++)
			{
				if (lSelWeight[num2] == 1)
				{
					lSelWeightPopMenu = true;
					break;
				}
			}
		}
		else if (num == 3)
		{
			if (lSelJockey[lGridNo] == 0)
			{
				lSelJockey[lGridNo] = 1;
			}
			else
			{
				lSelJockey[lGridNo] = 0;
			}
			lSelJockeyPopMenu = false;
			for (num2 = 1; num2 < lSelJockey.Length; num2++)
			{
				if (lSelJockey[num2] == 1)
				{
					lSelJockeyPopMenu = true;
					break;
				}
			}
		}
		else if (num == 4)
		{
			if (lSelAbility[lGridNo] == 0)
			{
				lSelAbility[lGridNo] = 1;
			}
			else
			{
				lSelAbility[lGridNo] = 0;
			}
			lSelAbilityPopMenu = false;
			for (num2 = 1; num2 < lSelAbility.Length; num2++)
			{
				if (lSelAbility[num2] == 1)
				{
					// Preloads lSelAbilityInput with the current ability of the first selected
					// row, taken in index order, so the picker opens on an existing value.
					lSelAbilityInput = StartupF.gSRunAbility[RunV.gRacNo, num2];
					lSelAbilityPopMenu = true;
					break;
				}
			}
		}
		else if (num == 5)
		{
			if (lSelMinDistance[lGridNo] == 0)
			{
				lSelMinDistance[lGridNo] = 1;
			}
			else
			{
				lSelMinDistance[lGridNo] = 0;
			}
			lSelMinDistancePopMenu = false;
			for (num2 = 1; num2 < lSelMinDistance.Length; num2++)
			{
				if (lSelMinDistance[num2] == 1)
				{
					lSelMinDistancePopMenu = true;
					break;
				}
			}
		}
		else if (num == 6)
		{
			if (lSelMaxDistance[lGridNo] == 0)
			{
				lSelMaxDistance[lGridNo] = 1;
			}
			else
			{
				lSelMaxDistance[lGridNo] = 0;
			}
			lSelMaxDistancePopMenu = false;
			for (num2 = 1; num2 < lSelMaxDistance.Length; num2++)
			{
				if (lSelMaxDistance[num2] == 1)
				{
					lSelMaxDistancePopMenu = true;
					break;
				}
			}
		}
		else if (num == 7)
		{
			if (lSelCondition[lGridNo] == 0)
			{
				lSelCondition[lGridNo] = 1;
			}
			else
			{
				lSelCondition[lGridNo] = 0;
			}
			lSelConditionPopMenu = false;
			for (num2 = 1; num2 < lSelCondition.Length; num2++)
			{
				if (lSelCondition[num2] == 1)
				{
					lSelConditionPopMenu = true;
					break;
				}
			}
		}
		else if (num == 8)
		{
			if (lSelRunningMethod[lGridNo] == 0)
			{
				lSelRunningMethod[lGridNo] = 1;
			}
			else
			{
				lSelRunningMethod[lGridNo] = 0;
			}
			lSelRunningMethodPopMenu = false;
			for (num2 = 1; num2 < lSelRunningMethod.Length; num2++)
			{
				if (lSelRunningMethod[num2] == 1)
				{
					lSelRunningMethodPopMenu = true;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Clears column k (1 to 8) when lSelGrid is k or 0 and k is not lBesideGridNo, and also resets
	/// that column's PopMenu flag. For example, (0, 0) clears all eight columns, (0, 3) clears
	/// every column except the jockey one, and (5, 0) clears only the min-distance column.
	/// </summary>
	public virtual void ClearAllSelectGrid(int lSelGrid, int lBesideGridNo)
	{
		int num;
		if (lBesideGridNo != 1 && (lSelGrid == 1 || lSelGrid == 0))
		{
			// Every loop below is bounded by lSelDraw.Length, so each of the other selection
			// arrays must be at least that long.
			for (num = 1; num < lSelDraw.Length; num++)
			{
				lSelDraw[num] = 0;
			}
			lSelDrawPopMenu = false;
		}
		if (lBesideGridNo != 2 && (lSelGrid == 2 || lSelGrid == 0))
		{
			for (num = 1; num < lSelDraw.Length; num++)
			{
				lSelWeight[num] = 0;
			}
			lSelWeightPopMenu = false;
		}
		if (lBesideGridNo != 3 && (lSelGrid == 3 || lSelGrid == 0))
		{
			for (num = 1; num < lSelDraw.Length; num++)
			{
				lSelJockey[num] = 0;
			}
			lSelJockeyPopMenu = false;
		}
		if (lBesideGridNo != 4 && (lSelGrid == 4 || lSelGrid == 0))
		{
			for (num = 1; num < lSelDraw.Length; num++)
			{
				lSelAbility[num] = 0;
			}
			lSelAbilityPopMenu = false;
		}
		if (lBesideGridNo != 5 && (lSelGrid == 5 || lSelGrid == 0))
		{
			for (num = 1; num < lSelDraw.Length; num++)
			{
				lSelMinDistance[num] = 0;
			}
			lSelMinDistancePopMenu = false;
		}
		if (lBesideGridNo != 6 && (lSelGrid == 6 || lSelGrid == 0))
		{
			for (num = 1; num < lSelDraw.Length; num++)
			{
				lSelMaxDistance[num] = 0;
			}
			lSelMaxDistancePopMenu = false;
		}
		if (lBesideGridNo != 7 && (lSelGrid == 7 || lSelGrid == 0))
		{
			for (num = 1; num < lSelDraw.Length; num++)
			{
				lSelCondition[num] = 0;
			}
			lSelConditionPopMenu = false;
		}
		if (lBesideGridNo != 8 && (lSelGrid == 8 || lSelGrid == 0))
		{
			for (num = 1; num < lSelDraw.Length; num++)
			{
				lSelRunningMethod[num] = 0;
			}
			lSelRunningMethodPopMenu = false;
		}
	}

	/// <summary>
	/// Gives the selected runner the draw lNewDraw and gives that draw's former holder the selected
	/// runner's old draw. Picking the runner's own draw does nothing and records no undo.
	/// </summary>
	public virtual void SwapDrawNo(int lNewDraw)
	{
		int index = 0;
		int lSAHorse = 0;
		int index2 = 0;
		int index3 = 0;
		for (index = 1; index < lSelDraw.Length; index++)
		{
			if (lSelDraw[index] == 1)
			{
				lSAHorse = StartupF.gSRunDraw[RunV.gRacNo, index];
				break;
			}
		}
		if (lSAHorse != lNewDraw)
		{
			// Finds the row index of each of the two draw numbers; if several rows share a draw
			// number, the last one found wins.
			for (index = 1; index < lSelDraw.Length; index++)
			{
				if (StartupF.gSRunDraw[RunV.gRacNo, index] == lSAHorse)
				{
					index2 = index;
				}
				if (StartupF.gSRunDraw[RunV.gRacNo, index] == lNewDraw)
				{
					index3 = index;
				}
			}
			// The undo record holds only the type code 1 and the two row indices, because swapping
			// the same two rows again restores them.
			SaveUndoList("1" + RunV.gSep + index2 + RunV.gSep + index3 + RunV.gSep);
			StartupF.gSRunDraw[RunV.gRacNo, index3] = lSAHorse;
			StartupF.gSRunDraw[RunV.gRacNo, index2] = lNewDraw;
		}
	}

	/// <summary>
	/// Sets the handicap weight of every selected row to 134 - lNewWeight. For example, lNewWeight
	/// 16 stores 118. An undo record is pushed only when at least one row actually changed.
	/// </summary>
	public virtual void ChangeWeight(int lNewWeight)
	{
		int index = 0;
		string text = null;
		bool flag2 = false;
		text = "2" + RunV.gSep;
		for (index = 1; index < lSelWeight.Length; index++)
		{
			// The old weight of every row, selected or not, is appended before the row is
			// modified. The snapshot therefore always has one field per row, which is exactly what
			// UndoProcess type 2 reads back.
			text = text + StartupF.gSRunHandWeight[RunV.gRacNo, index] + RunV.gSep;
			if (lSelWeight[index] == 1 && StartupF.gSRunHandWeight[RunV.gRacNo, index] != 134 - lNewWeight)
			{
				StartupF.gSRunHandWeight[RunV.gRacNo, index] = 134 - lNewWeight;
				flag2 = true;
			}
		}
		if (flag2)
		{
			SaveUndoList(text);
		}
	}

	/// <summary>
	/// Copies all nine jockey fields from entry lNewJockey of the StartupF.gSelect arrays into each
	/// selected row, snapshotting all nine fields of every row first for undo type 3.
	/// </summary>
	public virtual void ChangeJockey(int lNewJockey)
	{
		int index = 0;
		string text = null;
		bool flag2 = false;
		text = "3" + RunV.gSep;
		for (index = 1; index < lSelJockey.Length; index++)
		{
			// The field order here (code, English name, Chinese name, less weight, grade, RM1 to
			// RM4) must stay in step with the parse order in UndoProcess.
			text = text + StartupF.gSRunJockeyCode[RunV.gRacNo, index];
			text = text + RunV.gSep;
			text = text + StartupF.gSRunJockeyEName[RunV.gRacNo, index];
			text = text + RunV.gSep;
			text = text + StartupF.gSRunJockeyCName[RunV.gRacNo, index];
			text = text + RunV.gSep;
			text = text + StartupF.gSRunLessWeight[RunV.gRacNo, index];
			text = text + RunV.gSep;
			text = text + StartupF.gSRunJockeyGrade[RunV.gRacNo, index];
			text = text + RunV.gSep;
			text = text + StartupF.gSRunJockeyRM1[RunV.gRacNo, index];
			text = text + RunV.gSep;
			text = text + StartupF.gSRunJockeyRM2[RunV.gRacNo, index];
			text = text + RunV.gSep;
			text = text + StartupF.gSRunJockeyRM3[RunV.gRacNo, index];
			text = text + RunV.gSep;
			text = text + StartupF.gSRunJockeyRM4[RunV.gRacNo, index];
			text = text + RunV.gSep;
			// Rows are compared by jockey code only. A selected row that already has the same code
			// keeps its other fields and does not count as a change.
			if (lSelJockey[index] == 1 && StartupF.gSRunJockeyCode[RunV.gRacNo, index] != StartupF.gSelectJockeyCode[lNewJockey])
			{
				StartupF.gSRunJockeyCode[RunV.gRacNo, index] = StartupF.gSelectJockeyCode[lNewJockey];
				StartupF.gSRunJockeyEName[RunV.gRacNo, index] = StartupF.gSelectJockeyEName[lNewJockey];
				StartupF.gSRunJockeyCName[RunV.gRacNo, index] = StartupF.gSelectJockeyCName[lNewJockey];
				StartupF.gSRunLessWeight[RunV.gRacNo, index] = StartupF.gSelectLessWeight[lNewJockey];
				StartupF.gSRunJockeyGrade[RunV.gRacNo, index] = StartupF.gSelectJockeyGrade[lNewJockey];
				StartupF.gSRunJockeyRM1[RunV.gRacNo, index] = StartupF.gSelectJockeyRM1[lNewJockey];
				StartupF.gSRunJockeyRM2[RunV.gRacNo, index] = StartupF.gSelectJockeyRM2[lNewJockey];
				StartupF.gSRunJockeyRM3[RunV.gRacNo, index] = StartupF.gSelectJockeyRM3[lNewJockey];
				StartupF.gSRunJockeyRM4[RunV.gRacNo, index] = StartupF.gSelectJockeyRM4[lNewJockey];
				flag2 = true;
			}
		}
		if (flag2)
		{
			SaveUndoList(text);
		}
	}

	/// <summary>
	/// Stores the ability lSelAbilityList[lNewAbility] in each selected row, snapshotting every
	/// row's old ability for undo type 4.
	/// </summary>
	public virtual void ChangeAbility(int lNewAbility)
	{
		int index = 0;
		string text = null;
		bool flag2 = false;
		text = "4" + RunV.gSep;
		for (index = 1; index < lSelAbility.Length; index++)
		{
			text = text + StartupF.gSRunAbility[RunV.gRacNo, index] + RunV.gSep;
			if (lSelAbility[index] == 1 && StartupF.gSRunAbility[RunV.gRacNo, index] != lSelAbilityList[lNewAbility])
			{
				StartupF.gSRunAbility[RunV.gRacNo, index] = lSelAbilityList[lNewAbility];
				flag2 = true;
			}
		}
		if (flag2)
		{
			SaveUndoList(text);
		}
	}

	/// <summary>
	/// Sets the minimum distance of selected rows to lSelDistanceList[lNewMinDistance], pushing
	/// undo type 5 when anything changed.
	/// </summary>
	public virtual void ChangeMinDistance(int lNewMinDistance)
	{
		int index = 0;
		string text = null;
		bool flag2 = false;
		text = "5" + RunV.gSep;
		for (index = 1; index < lSelMinDistance.Length; index++)
		{
			text = text + StartupF.gSRunMinDistance[RunV.gRacNo, index] + RunV.gSep;
			// Both minimum and maximum are saved per row because the step below can also change
			// the maximum.
			text = text + StartupF.gSRunMaxDistance[RunV.gRacNo, index] + RunV.gSep;
			if (lSelMinDistance[index] == 1 && StartupF.gSRunMinDistance[RunV.gRacNo, index] != lSelDistanceList[lNewMinDistance])
			{
				StartupF.gSRunMinDistance[RunV.gRacNo, index] = lSelDistanceList[lNewMinDistance];
				// Keeps the minimum no greater than the maximum by raising the maximum. For
				// example, a new minimum of 1600 against a maximum of 1400 sets both to 1600.
				if (StartupF.gSRunMinDistance[RunV.gRacNo, index] > StartupF.gSRunMaxDistance[RunV.gRacNo, index])
				{
					StartupF.gSRunMaxDistance[RunV.gRacNo, index] = StartupF.gSRunMinDistance[RunV.gRacNo, index];
				}
				flag2 = true;
			}
		}
		if (flag2)
		{
			SaveUndoList(text);
		}
	}

	/// <summary>
	/// Mirror of ChangeMinDistance: sets the maximum of selected rows and lowers the minimum when
	/// it would exceed the new maximum.
	/// </summary>
	public virtual void ChangeMaxDistance(int lNewMaxDistance)
	{
		int index = 0;
		string text = null;
		bool flag2 = false;
		// Type 6 uses the same min and max pair layout as type 5, so UndoProcess restores both
		// types with one branch.
		text = "6" + RunV.gSep;
		for (index = 1; index < lSelMaxDistance.Length; index++)
		{
			text = text + StartupF.gSRunMinDistance[RunV.gRacNo, index] + RunV.gSep;
			text = text + StartupF.gSRunMaxDistance[RunV.gRacNo, index] + RunV.gSep;
			if (lSelMaxDistance[index] == 1 && StartupF.gSRunMaxDistance[RunV.gRacNo, index] != lSelDistanceList[lNewMaxDistance])
			{
				StartupF.gSRunMaxDistance[RunV.gRacNo, index] = lSelDistanceList[lNewMaxDistance];
				if (StartupF.gSRunMaxDistance[RunV.gRacNo, index] < StartupF.gSRunMinDistance[RunV.gRacNo, index])
				{
					StartupF.gSRunMinDistance[RunV.gRacNo, index] = StartupF.gSRunMaxDistance[RunV.gRacNo, index];
				}
				flag2 = true;
			}
		}
		if (flag2)
		{
			SaveUndoList(text);
		}
	}

	/// <summary>
	/// Stores lSelConditionList[lNewCondition] in each selected row, snapshotting all rows first
	/// for undo type 7.
	/// </summary>
	public virtual void ChangeCondition(int lNewCondition)
	{
		int index = 0;
		string text = null;
		bool flag2 = false;
		text = "7" + RunV.gSep;
		for (index = 1; index < lSelCondition.Length; index++)
		{
			text = text + StartupF.gSRunCondition[RunV.gRacNo, index] + RunV.gSep;
			if (lSelCondition[index] == 1 && StartupF.gSRunCondition[RunV.gRacNo, index] != lSelConditionList[lNewCondition])
			{
				StartupF.gSRunCondition[RunV.gRacNo, index] = lSelConditionList[lNewCondition];
				flag2 = true;
			}
		}
		if (flag2)
		{
			SaveUndoList(text);
		}
	}

	/// <summary>
	/// Unlike the other Change methods, this stores lNewRunningMethod itself rather than looking it
	/// up in a list, and pushes undo type 8.
	/// </summary>
	public virtual void ChangeRunningMethod(int lNewRunningMethod)
	{
		int index = 0;
		string text = null;
		bool flag2 = false;
		text = "8" + RunV.gSep;
		for (index = 1; index < lSelRunningMethod.Length; index++)
		{
			text = text + StartupF.gSRunRunningMethod[RunV.gRacNo, index] + RunV.gSep;
			if (lSelRunningMethod[index] == 1 && StartupF.gSRunRunningMethod[RunV.gRacNo, index] != lNewRunningMethod)
			{
				StartupF.gSRunRunningMethod[RunV.gRacNo, index] = lNewRunningMethod;
				flag2 = true;
			}
		}
		if (flag2)
		{
			SaveUndoList(text);
		}
	}

	/// <summary>
	/// Acts on the column held in the lSelGrid field. Status 1 selects every row in that column,
	/// and status 2 clears all columns. Other status values do nothing.
	/// </summary>
	public virtual void SelectAll()
	{
		int index = 0;
		if (lSelectAllButtonStatus == 1)
		{
			if (lSelGrid == 1)
			{
				for (index = 1; index < lSelDraw.Length; index++)
				{
					// A row is selectable only when its gSRunStrNo is positive and it is not
					// scratched, so empty and scratched rows stay unselected.
					if (StartupF.gSRunStrNo[RunV.gRacNo, index] > 0L && StartupF.gSRunScratch[RunV.gRacNo, index] == 0)
					{
						lSelDraw[index] = 1;
					}
				}
			}
			if (lSelGrid == 2)
			{
				for (index = 1; index < lSelDraw.Length; index++)
				{
					if (StartupF.gSRunStrNo[RunV.gRacNo, index] > 0L && StartupF.gSRunScratch[RunV.gRacNo, index] == 0)
					{
						lSelWeight[index] = 1;
					}
				}
			}
			if (lSelGrid == 3)
			{
				for (index = 1; index < lSelDraw.Length; index++)
				{
					if (StartupF.gSRunStrNo[RunV.gRacNo, index] > 0L && StartupF.gSRunScratch[RunV.gRacNo, index] == 0)
					{
						lSelJockey[index] = 1;
					}
				}
			}
			if (lSelGrid == 4)
			{
				for (index = 1; index < lSelDraw.Length; index++)
				{
					if (StartupF.gSRunStrNo[RunV.gRacNo, index] > 0L && StartupF.gSRunScratch[RunV.gRacNo, index] == 0)
					{
						lSelAbility[index] = 1;
					}
				}
			}
			if (lSelGrid == 5)
			{
				for (index = 1; index < lSelDraw.Length; index++)
				{
					if (StartupF.gSRunStrNo[RunV.gRacNo, index] > 0L && StartupF.gSRunScratch[RunV.gRacNo, index] == 0)
					{
						lSelMinDistance[index] = 1;
					}
				}
			}
			if (lSelGrid == 6)
			{
				for (index = 1; index < lSelDraw.Length; index++)
				{
					if (StartupF.gSRunStrNo[RunV.gRacNo, index] > 0L && StartupF.gSRunScratch[RunV.gRacNo, index] == 0)
					{
						lSelMaxDistance[index] = 1;
					}
				}
			}
			if (lSelGrid == 7)
			{
				for (index = 1; index < lSelDraw.Length; index++)
				{
					if (StartupF.gSRunStrNo[RunV.gRacNo, index] > 0L && StartupF.gSRunScratch[RunV.gRacNo, index] == 0)
					{
						lSelCondition[index] = 1;
					}
				}
			}
			if (lSelGrid == 8)
			{
				for (index = 1; index < lSelDraw.Length; index++)
				{
					if (StartupF.gSRunStrNo[RunV.gRacNo, index] > 0L && StartupF.gSRunScratch[RunV.gRacNo, index] == 0)
					{
						lSelRunningMethod[index] = 1;
					}
				}
			}
		}
		else if (lSelectAllButtonStatus == 2)
		{
			ClearAllSelectGrid(0, 0);
		}
	}

	/// <summary>
	/// Pushes one undo record. lUndoList is used from slot 1 upward, and lUndoIndex points at the
	/// newest record, with 0 meaning empty.
	/// </summary>
	public virtual void SaveUndoList(string lList)
	{
		int num = 0;
		// When the stack is full, the oldest record in slot 1 is dropped and the rest shift down.
		// For example, with Length 11 and lUndoIndex 10, slots 2 to 10 move to 1 to 9, the index
		// becomes 9, and the new record lands in slot 10.
		if (lUndoIndex == lUndoList.Length - 1)
		{
			for (num = 2; num < lUndoList.Length; num++)
			{
				lUndoList[num - 1] = lUndoList[num];
			}
			lUndoIndex = lUndoList.Length - 2;
		}
		lUndoIndex++;
		lUndoList[lUndoIndex] = lList;
		// Each push enables the save button, sets gSelectTip to 2 and resets gCurUserInputNo to 0.
		lSaveButton = true;
		RaceCard.gSelectTip = 2;
		RaceCard.gCurUserInputNo = 0;
	}

	/// <summary>
	/// Pops the newest undo record and writes its stored values back into the StartupF arrays for
	/// the current race. Any selection is cleared first, because the selected rows may no longer
	/// match the restored data.
	/// </summary>
	public virtual void UndoProcess()
	{
		string text = null;
		int num = 0;
		int index = 0;
		ClearAllSelectGrid(0, 0);
		text = lUndoList[lUndoIndex];
		// RunV.gGDArr is shared and overwritten by every PubF.getData call. Element 0 is used as
		// the next field and element 1 as the rest of the string, so each field must be read right
		// after its own split.
		RunV.gGDArr = PubF.getData(text, RunV.gSep);
		text = RunV.gGDArr[1];
		num = (int)PubF.Val(RunV.gGDArr[0]);
		// Type 1 stores only two row indices, so swapping those rows' draws again undoes the
		// original swap.
		if (num == 1)
		{
			int num2 = 0;
			int num3 = 0;
			int num4 = 0;
			RunV.gGDArr = PubF.getData(text, RunV.gSep);
			text = RunV.gGDArr[1];
			num2 = (int)PubF.Val(RunV.gGDArr[0]);
			RunV.gGDArr = PubF.getData(text, RunV.gSep);
			text = RunV.gGDArr[1];
			num3 = (int)PubF.Val(RunV.gGDArr[0]);
			num4 = StartupF.gSRunDraw[RunV.gRacNo, num2];
			StartupF.gSRunDraw[RunV.gRacNo, num2] = StartupF.gSRunDraw[RunV.gRacNo, num3];
			StartupF.gSRunDraw[RunV.gRacNo, num3] = num4;
			lUndoList[lUndoIndex] = string.Empty;
			lUndoIndex--;
		}
		else if (num == 2)
		{
			int num5 = 0;
			// The restore loops run over the same array lengths the Change methods used, so the
			// field count and order read here match what was written.
			for (index = 1; index < lSelWeight.Length; index++)
			{
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				text = RunV.gGDArr[1];
				num5 = (int)PubF.Val(RunV.gGDArr[0]);
				StartupF.gSRunHandWeight[RunV.gRacNo, index] = num5;
			}
			lUndoList[lUndoIndex] = string.Empty;
			lUndoIndex--;
		}
		else if (num == 3)
		{
			string gSRunJockeyCode = null;
			string gSRunJockeyEName = null;
			string gSRunJockeyCName = null;
			int gSRunLessWeight = 0;
			int gSRunJockeyGrade = 0;
			int gSRunJockeyRM = 0;
			int gSRunJockeyRM2 = 0;
			int gSRunJockeyRM3 = 0;
			int gSRunJockeyRM4 = 0;
			for (index = 1; index < lSelJockey.Length; index++)
			{
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				text = RunV.gGDArr[1];
				gSRunJockeyCode = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				text = RunV.gGDArr[1];
				gSRunJockeyEName = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				text = RunV.gGDArr[1];
				gSRunJockeyCName = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				text = RunV.gGDArr[1];
				gSRunLessWeight = (int)PubF.Val(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				text = RunV.gGDArr[1];
				gSRunJockeyGrade = (int)PubF.Val(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				text = RunV.gGDArr[1];
				gSRunJockeyRM = (int)PubF.Val(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				text = RunV.gGDArr[1];
				gSRunJockeyRM2 = (int)PubF.Val(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				text = RunV.gGDArr[1];
				gSRunJockeyRM3 = (int)PubF.Val(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				text = RunV.gGDArr[1];
				gSRunJockeyRM4 = (int)PubF.Val(RunV.gGDArr[0]);
				StartupF.gSRunJockeyCode[RunV.gRacNo, index] = gSRunJockeyCode;
				StartupF.gSRunJockeyEName[RunV.gRacNo, index] = gSRunJockeyEName;
				StartupF.gSRunJockeyCName[RunV.gRacNo, index] = gSRunJockeyCName;
				StartupF.gSRunLessWeight[RunV.gRacNo, index] = gSRunLessWeight;
				StartupF.gSRunJockeyGrade[RunV.gRacNo, index] = gSRunJockeyGrade;
				StartupF.gSRunJockeyRM1[RunV.gRacNo, index] = gSRunJockeyRM;
				StartupF.gSRunJockeyRM2[RunV.gRacNo, index] = gSRunJockeyRM2;
				StartupF.gSRunJockeyRM3[RunV.gRacNo, index] = gSRunJockeyRM3;
				StartupF.gSRunJockeyRM4[RunV.gRacNo, index] = gSRunJockeyRM4;
			}
			lUndoList[lUndoIndex] = string.Empty;
			lUndoIndex--;
		}
		else if (num == 4)
		{
			int gSRunAbility = 0;
			for (index = 1; index < lSelAbility.Length; index++)
			{
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				text = RunV.gGDArr[1];
				gSRunAbility = (int)PubF.Val(RunV.gGDArr[0]);
				StartupF.gSRunAbility[RunV.gRacNo, index] = gSRunAbility;
			}
			lUndoList[lUndoIndex] = string.Empty;
			lUndoIndex--;
		}
		else if (num == 5 || num == 6)
		{
			int gSRunMinDistance = 0;
			int gSRunMaxDistance = 0;
			for (index = 1; index < lSelMinDistance.Length; index++)
			{
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				text = RunV.gGDArr[1];
				gSRunMinDistance = (int)PubF.Val(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				text = RunV.gGDArr[1];
				gSRunMaxDistance = (int)PubF.Val(RunV.gGDArr[0]);
				StartupF.gSRunMinDistance[RunV.gRacNo, index] = gSRunMinDistance;
				StartupF.gSRunMaxDistance[RunV.gRacNo, index] = gSRunMaxDistance;
			}
			lUndoList[lUndoIndex] = string.Empty;
			lUndoIndex--;
		}
		else if (num == 7)
		{
			int gSRunCondition = 0;
			for (index = 1; index < lSelCondition.Length; index++)
			{
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				text = RunV.gGDArr[1];
				gSRunCondition = (int)PubF.Val(RunV.gGDArr[0]);
				StartupF.gSRunCondition[RunV.gRacNo, index] = gSRunCondition;
			}
			lUndoList[lUndoIndex] = string.Empty;
			lUndoIndex--;
		}
		else if (num == 8)
		{
			int gSRunRunningMethod = 0;
			for (index = 1; index < lSelRunningMethod.Length; index++)
			{
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				text = RunV.gGDArr[1];
				gSRunRunningMethod = (int)PubF.Val(RunV.gGDArr[0]);
				StartupF.gSRunRunningMethod[RunV.gRacNo, index] = gSRunRunningMethod;
			}
			lUndoList[lUndoIndex] = string.Empty;
			lUndoIndex--;
		}
		if (lUndoIndex == 0)
		{
			lSaveButton = true;
		}
	}

	/// <summary>
	/// A race number of 0 always passes. Any other race fails if its first runner has a zero
	/// gSRunStrNo or an empty horse number.
	/// </summary>
	public virtual bool CheckRaceInfoValid()
	{
		bool result = default(bool);
		result = true;
		if (RunV.gRacNo != 0)
		{
			if (StartupF.gSRunStrNo[RunV.gRacNo, 1] == 0L)
			{
				result = false;
			}
			else if (StartupF.gSHorNo[RunV.gRacNo, 1] == string.Empty)
			{
				result = false;
			}
		}
		return result;
	}

	/// <summary>
	/// Fails as soon as any unscratched runner among rows 1 to RunV.gNoofRacingHorse still has draw
	/// 0. Scratched runners are ignored.
	/// </summary>
	public virtual bool CheckDrawValid()
	{
		int num = 0;
		bool result = default(bool);
		result = true;
		for (num = 1; num <= RunV.gNoofRacingHorse; num++)
		{
			if (StartupF.gSRunScratch[RunV.gRacNo, num] == 0 && StartupF.gSRunDraw[RunV.gRacNo, num] == 0)
			{
				result = false;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Draws the save confirmation box with its prompt, English when RunV.gLang is 1 and Chinese
	/// otherwise.
	/// </summary>
	public virtual void DrawSave()
	{
		GUI.color = Color.white;
		// The box is centred on the 960 by 640 reference layout that PubF.ARect scales. For
		// example, a box 400 wide starts at x = (960 - 400) / 2 = 280.
		GUI.DrawTexture(PubF.ARect((960 - RaceCard.TexSave_confirm_box.width) / 2, (640 - RaceCard.TexSave_confirm_box.height) / 2, RaceCard.TexSave_confirm_box.width, RaceCard.TexSave_confirm_box.height), RaceCard.TexSave_confirm_box, ScaleMode.StretchToFill);
		if (RunV.gLang == 1)
		{
			PubF.DrawText("Save current setting?", (960 - RaceCard.TexSave_confirm_box.width) / 2, (640 - RaceCard.TexSave_confirm_box.height) / 2, RaceCard.TexSave_confirm_box.width, RaceCard.TexSave_confirm_box.height, (float)1.4, 1.5f, Color.yellow, Color.white, 4);
		}
		else
		{
			PubF.DrawText("是否需要儲存現時的數值？", (960 - RaceCard.TexSave_confirm_box.width) / 2, (640 - RaceCard.TexSave_confirm_box.height) / 2, RaceCard.TexSave_confirm_box.width, RaceCard.TexSave_confirm_box.height, (float)1.5, (float)1.6, Color.yellow, Color.white, 4);
		}
		// Restores lDefaultColor so that later GUI drawing is not left tinted white by this
		// dialog.
		GUI.color = lDefaultColor;
	}
}
