/*
 * Stretches this object's sprite to fill the screen at start.
 */
using UnityEngine;

public class ResizeBackgroundToScreen : MonoBehaviour
{	
		void Start ()
		{			
				FuncUtil.ResizeSpriteToScreen(gameObject);		
		}
	
		void Update ()
		{
				
		}
}
