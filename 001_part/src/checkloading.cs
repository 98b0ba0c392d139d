/*
 * Shows two textures spinning in opposite directions about the screen centre and, three seconds
 * after the scene starts, begins loading the next scene in build order in the background.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class checkloading : MonoBehaviour
{
	private int rotationAngle;
	private int rotationAngle2;
	public Texture myRotatingTexture1;
	public Texture myRotatingTexture;
		
	private bool shah1=true;
	private bool shah2=true;
	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine, so the wait does not block drawing.
	/// </summary>
	public IEnumerator Start ()
	{
			yield return new WaitForSeconds( 3 );
    		Application.LoadLevelAsync(Application.loadedLevel + 1 );
	 }
	 
	 public void Update()
	 {
	 shah1=true;
	 shah2=true;
	 }
	public void OnGUI ()
	{
		if(shah1){
		 GUI.BeginGroup (new Rect (0,0,Screen.width,Screen.height));
         // Angles advance per GUI event; integer division turns the outer texture one degree every
         // two events and the inner one two degrees every three, in reverse.
         rotationAngle++;
         GUIUtility.RotateAroundPivot(rotationAngle/2 , new Vector2(Screen.width/2, Screen.height/2));
         GUI.DrawTexture(new Rect(Screen.width/2-150,Screen.height/2-150, 300, 300), myRotatingTexture);
         GUI.EndGroup ();
        
        }
        
        if(shah2){
        rotationAngle2+=2;
         GUI.BeginGroup (new Rect (0,0,Screen.width,Screen.height));
      
         GUIUtility.RotateAroundPivot(-rotationAngle2/3 , new Vector2(Screen.width/2, Screen.height/2));
         
         GUI.DrawTexture(new Rect(Screen.width/2-100,Screen.height/2-100, 200, 200), myRotatingTexture1);
         	     
         GUI.EndGroup ();
         }
	}

}
