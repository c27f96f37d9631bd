/*
 * Places the bus at one of ten preset marker objects when the scene starts, picking the marker by
 * the current level number in GameConstants.LevelCount.
 */
using UnityEngine;

public class BusPosition : MonoBehaviour
{
	public GameObject Bus;
	public GameObject P1;
	public GameObject P2;
	public GameObject P3;
	public GameObject P4;
	public GameObject P5;
	public GameObject P6;
	public GameObject P7;
	public GameObject P8;
	public GameObject P9;
	public GameObject P10;
	// Use this for initialization
	void Start()
	{
		// Each check is independent; for example LevelCount 3 moves Bus onto P3's position. Values
		// outside 1 to 10 match no check, so Bus keeps its scene position.
		if(GameConstants.LevelCount==1)
		Bus.transform.position = P1.transform.position;
		if(GameConstants.LevelCount==2)
			Bus.transform.position = P2.transform.position;
		if(GameConstants.LevelCount==3)
			Bus.transform.position = P3.transform.position;
		if(GameConstants.LevelCount==4)
			Bus.transform.position = P4.transform.position;
		if(GameConstants.LevelCount==5)
			Bus.transform.position = P5.transform.position;
		if(GameConstants.LevelCount==6)
			Bus.transform.position = P6.transform.position;
		if(GameConstants.LevelCount==7)
			Bus.transform.position = P7.transform.position;
		if(GameConstants.LevelCount==8)
			Bus.transform.position = P8.transform.position;
		if(GameConstants.LevelCount==9)
			Bus.transform.position = P9.transform.position;
		// Only the marker for the current level is read, so the others may be left unassigned.
		if(GameConstants.LevelCount==10)
			Bus.transform.position = P10.transform.position;

	}
	
	// Update is called once per frame
	void Update()
	{
	}
}
