/*
 * Animates pooled car meshes looping along one street cell. OnConstruct takes meshes from
 * PoolingManager and spaces their timers evenly. OnUpdate advances each timer and places its car.
 * Release hands the meshes back to the pool and clears the array. Each timer runs from 0 to 1 and
 * is mapped across the street between the inside buffers.
 */
using UnityEngine;

public class CarSceneryObject
{
	public AVManagedGameObject Mesh;
	public float Rotation;
	public float Timer;
	public float Speed = 1.0f;

	public CarSceneryObject(AVManagedGameObject mesh)
	{this.Mesh = mesh;}
}

public class CarSceneryObjectManager : MonoBehaviour {

	public GameObject CarMeshPrefab;

	private CarSceneryObject[] m_CarMeshes;
	private stCell CurrentCell;

	public void OnConstruct(int numCars,stCell cell)
	{
		CurrentCell = cell;
		m_CarMeshes = new CarSceneryObject[numCars];
		for (int i = 0; i < numCars; i ++)
		{
			m_CarMeshes[i] = new CarSceneryObject(PoolingManager.Create(CarMeshPrefab));
			m_CarMeshes[i].Speed = 0.3f;
			switch(cell.CellDirection)
			{
			case enCellDir.North:
				m_CarMeshes[i].Mesh.transform.rotation = Quaternion.Euler(0,270,0);
				break;
			case enCellDir.South:
				m_CarMeshes[i].Mesh.transform.rotation = Quaternion.Euler(0,270,0);
				break;
			case enCellDir.East:
				m_CarMeshes[i].Mesh.transform.rotation = Quaternion.Euler(0,180,0);
				break;
			case enCellDir.West:
				m_CarMeshes[i].Mesh.transform.rotation = Quaternion.Euler(0,180,0);
				break;
			}
			 // Staggers the cars evenly along the loop: with 4 cars the timers start at 0, 0.25,
			 // 0.5 and 0.75.
			 m_CarMeshes[i].Timer = i*(1.0f/numCars);
		}

		OnUpdate();
	}

	public void OnUpdate()
	{
		if (m_CarMeshes != null)
		{
			for (int i = 0; i < m_CarMeshes.Length; i ++)
			{
				CarSceneryObject car = m_CarMeshes[i];
				car.Timer += car.Speed * Time.deltaTime;
				SetCarPosition(car);
				// The reset comes after positioning, so a car is drawn once at a timer just past 1
				// before jumping back to the start.
				if (car.Timer >= 1)
				{
					car.Timer = 0;
				}
			}
		}
	}

	public void Release()
	{
		if (m_CarMeshes != null)
		{
			for (int i = 0; i < m_CarMeshes.Length; i++)
			{
				PoolingManager.Recycle(m_CarMeshes[i].Mesh);
				m_CarMeshes[i] = null;
			}
			m_CarMeshes = null;
		}
	}

	void SetCarPosition(CarSceneryObject car)
	{
		Vector3 position = CurrentCell.CellPosition;
		// Timer 0 gives -(CELL_SIZE - INSIDE_STREET_BUFFER) and timer 1 gives +(CELL_SIZE -
		// INSIDE_STREET_BUFFER) from the cell centre, applied on x for North/South and on z for
		// East/West.
		float amount = car.Timer * (GameData.CELL_SIZE * 2f - (GameData.INSIDE_STREET_BUFFER*2)) - (GameData.CELL_SIZE - GameData.INSIDE_STREET_BUFFER);
	


		switch(CurrentCell.CellDirection)
		{
		case enCellDir.North:
			position.x += amount;
			break;
		case enCellDir.South:
			position.x += amount;
			break;
		case enCellDir.East:
			position.z += amount;
			break;
		case enCellDir.West:
			position.z += amount;
			break;
		}
		car.Mesh.transform.position = position;
	}
}
