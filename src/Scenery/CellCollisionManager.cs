/*
 * Draws each collision area of a street cell as a yellow wireframe box in the scene view.
 * OnDrawGizmos first clamps every area's fields. It then maps the length fractions onto the street
 * between the inside buffers and uses the lean values as sideways offsets. Both corners are turned
 * with the object's rotation. Jumpable and Duckable are not read here.
 */
using UnityEngine;


[System.Serializable]
public class CellCollisionArea
{
	/// <summary>
	/// Fractions along the street, clamped to 0..1; 0 maps to the +z end of the street and 1 to the
	/// -z end.
	/// </summary>
	public float LengthStart;
	public float LengthEnd;

	/// <summary>
	/// Sideways offsets clamped to -1.5..1.5, negated when drawn so a positive lean moves toward
	/// -x.
	/// </summary>
	public float LeanStart;
	public float LeanEnd;

	public Color color;

	public bool Jumpable;
	public bool Duckable;


}

public class CellCollisionManager : MonoBehaviour {

	public CellCollisionArea[] CollisionAreas;

	//off the shelf but very tidy to render to scene view
	public void OnDrawGizmos()
	{
		//Force our arrays to pick up some defaults
		ForceConstraints ();

		if (CollisionAreas != null)
		{
			foreach (CellCollisionArea c in CollisionAreas)
			{
				float StreetMaxLength = GameData.CELL_SIZE - GameData.INSIDE_STREET_BUFFER;
				float StreetMinLength = -GameData.CELL_SIZE + GameData.INSIDE_STREET_BUFFER;

				// For example, with CELL_SIZE 10 and INSIDE_STREET_BUFFER 2, a fraction of 0.25
				// gives 8 + (-8 - 8) × 0.25 = 4.
				float lengthStart = Mathf.Lerp(StreetMaxLength,StreetMinLength,c.LengthStart);
				float lengthEnd = Mathf.Lerp(StreetMaxLength,StreetMinLength , c.LengthEnd); 
				
				Vector3 startPos = new Vector3(-c.LeanStart, 0, lengthStart) + this.transform.position;
				startPos = RotateAroundPoint(startPos,this.transform.position,this.transform.rotation);


				// The end corner is raised 0.6, so startPos.y and endPos.y give the bottom and top
				// faces of the box.
				Vector3 endPos = new Vector3(-c.LeanEnd, 0.6f, lengthEnd) + this.transform.position;
				endPos = RotateAroundPoint(endPos,this.transform.position,this.transform.rotation);

				// Overwrites any inspector colour on every draw, so all areas show yellow.
				c.color = new Color(1.0f,1.0f,0.0f);

				Gizmos.color = c.color;
				Gizmos.DrawLine(new Vector3(startPos.x, startPos.y, startPos.z), new Vector3(startPos.x, startPos.y, endPos.z));	
				Gizmos.DrawLine(new Vector3(startPos.x, startPos.y, endPos.z), new Vector3(endPos.x, startPos.y, endPos.z));	
				Gizmos.DrawLine(new Vector3(endPos.x, startPos.y, endPos.z), new Vector3(endPos.x, startPos.y, startPos.z));	
				Gizmos.DrawLine(new Vector3(endPos.x, startPos.y, startPos.z), new Vector3(startPos.x, startPos.y, startPos.z));
				
				Gizmos.DrawLine(new Vector3(startPos.x, endPos.y, startPos.z), 	new Vector3(startPos.x, endPos.y, endPos.z));	
				Gizmos.DrawLine(new Vector3(startPos.x, endPos.y, endPos.z), 	new Vector3(endPos.x, endPos.y, endPos.z));	
				Gizmos.DrawLine(new Vector3(endPos.x, endPos.y, endPos.z), 		new Vector3(endPos.x, endPos.y, startPos.z));	
				Gizmos.DrawLine(new Vector3(endPos.x, endPos.y, startPos.z),	new Vector3(startPos.x, endPos.y, startPos.z));

				
				Gizmos.DrawLine(new Vector3(startPos.x, startPos.y, startPos.z), 	new Vector3(startPos.x, endPos.y, startPos.z));	
				Gizmos.DrawLine(new Vector3(endPos.x, startPos.y, startPos.z), 	new Vector3(endPos.x, endPos.y, startPos.z));	
				
				
				Gizmos.DrawLine(new Vector3(startPos.x, startPos.y, endPos.z), 	new Vector3(startPos.x, endPos.y, endPos.z));	
				Gizmos.DrawLine(new Vector3(endPos.x, startPos.y, endPos.z), 	new Vector3(endPos.x, endPos.y, endPos.z));	
			}
		}
	}

	/// <summary>
	/// Offsets the point from the pivot, rotates that offset by the quaternion, then adds the pivot
	/// back.
	/// </summary>
	private Vector3 RotateAroundPoint(Vector3 point,Vector3 pivot,Quaternion angle)
	{
		return angle * (point-pivot) + pivot;
	}


	/// <summary>
	/// Runs before every draw so inspector values outside the ranges are pulled back in; LengthEnd
	/// may still end up below LengthStart.
	/// </summary>
	private void ForceConstraints()
	{
		//manage scene view stuff
		if (CollisionAreas != null)
		{
			foreach (CellCollisionArea c in CollisionAreas)
			{
				if (c.LengthStart < 0)
				{
					c.LengthStart = 0;
				}
				if (c.LengthStart > 1)
				{
					c.LengthStart = 1;
				}
				if (c.LengthEnd > 1)
				{
					c.LengthEnd = 1;
				}
				if (c.LengthEnd < 0)
				{
					c.LengthEnd = 0;
				}
				if (c.LeanStart < -1.5)
				{
					c.LeanStart = -1.5f;
				}
				if (c.LeanEnd > 1.5)
				{
					c.LeanEnd = 1.5f;
				}
				
				if (c.LeanStart > 1.5)
				{
					c.LeanStart = 1.5f;
				}
				if (c.LeanEnd < -1.5)
				{
					c.LeanEnd = -1.5f;
				}
			}
		}
	}
}
