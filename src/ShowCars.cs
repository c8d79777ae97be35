using UnityEngine;

public class ShowCars : MonoBehaviour
{
	
	// Create Array for each cars defined from Unity Inspector
	public Transform[] myCars; 
	private int mySelectedCar;  // The selected car we want to display
	public Transform myCamera;
	/// <summary>
	/// Overwritten in Start, so the first switch comes ten seconds after Start, not five.
	/// </summary>
	private float myTimer = 5.0f;
	void Start()
	{
		HideCars();  // Let's hides all cars before picking and showing the selected one
		// mySelectedCar starts at 0, so the first array entry shows first; an empty myCars array
		// throws here.
		myCars[mySelectedCar].gameObject.SetActive(true); // Show the selected car
		myTimer = Time.time + 10f;
	}
	
	void Update()
	{
		// Every ten seconds we show a new car

		if(Time.time > myTimer  )
		{
			
			
			// so first, we hide the current car shown
			myCars[mySelectedCar].gameObject.SetActive(false);   
		
			// Let's select the next car
			mySelectedCar++;
			
			// Reset SelectedCar when it reaches the Array limits
			if(mySelectedCar >= myCars.Length )
			{
			  mySelectedCar = 0;	
			}
		
			
			// Now, let's display it
			myCars[mySelectedCar].gameObject.SetActive(true);    
			
			myTimer = Time.time  + 10f;
		}
		
		// Now let's keep turning the 3D camera for a better view, you can change the speed
		myCamera.Rotate(0,Time.deltaTime*20,0);
	}
	
	void HideCars()
	{
		// Hide all cars 
		foreach(Transform car in myCars)
		{
			// Every car is moved onto this object's position, so each one appears at the same
			// spot.
			car.position = transform.position;
			car.gameObject.SetActive(false);
		}
	}
}
