/*
 * Button helper: button1 and button2 pass this object's Indexno or Textureno on to the infoGame
 * and inappurchase objects found in the scene at Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class indexinfo : MonoBehaviour {

	public int Indexno;
	public int Textureno;
	public infoGame gp; 
	public inappurchase inapp;
	// Use this for initialization
	void Start () {
		gp = FindObjectOfType (typeof(infoGame)) as infoGame;
		inapp = FindObjectOfType (typeof(inappurchase)) as inappurchase;
	}
	
	// Update is called once per frame
	void Update () {
    
    
	}
	public void button1()
	{
		gp.animalInfoFunction (Indexno);
	}

	public void button2()
	{
		inapp.textures (Textureno);
	}
}
