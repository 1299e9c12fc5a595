using UnityEngine;

// One cell of the level: its kind, the way it runs and where its centre is.
public struct stCell
{
	public enCellType CellType;
	public enCellDir CellDirection;
	public Vector3 CellPosition;

	// The cell that follows this one: one cell length further along its direction, a plain run cell.
	public stCell GetNextCell()
	{
		stCell next = new stCell();
		next.CellType = enCellType.Run;
		next.CellDirection = CellDirection;
		next.CellPosition = CellPosition + GetDirectionVector(CellDirection) * GameConstants.CellSpacing;
		return next;
	}

	private static Vector3 GetDirectionVector(enCellDir direction)
	{
		switch (direction)
		{
		case enCellDir.East:
			return new Vector3(1f, 0f, 0f);
		case enCellDir.South:
			return new Vector3(0f, 0f, -1f);
		case enCellDir.West:
			return new Vector3(-1f, 0f, 0f);
		default:
			return new Vector3(0f, 0f, 1f);
		}
	}
}
