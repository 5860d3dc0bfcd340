/*
 * Drains the tank every frame and shows the level on a fill bar. When the tank is empty it stops
 * the player, makes the first child's collider solid and switches itself off.
 */
using UnityEngine;
using UnityEngine.UI;

public class fueling : MonoBehaviour 
{
	public Image fuel_image;
	public float fuel_amount;
	public float fuel_consuption;
	// Use this for initialization
	void Start () 
	{
		fuel_amount=1;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Consumption is per second, so at 0.0135 a full tank of 1 lasts about 74 seconds.
		fuel_amount-=fuel_consuption*Time.deltaTime;			
		if(fuel_amount<0)
		{
				GameObject.FindWithTag("Player").GetComponent<player_speed_and_bend>().out_of_fuel();
				this.gameObject.transform.GetChild(0).GetComponent<BoxCollider>().isTrigger = false;
				this.gameObject.GetComponent<fueling>().enabled = false;
		}
		fuel_image.fillAmount=fuel_amount;
	}
}
