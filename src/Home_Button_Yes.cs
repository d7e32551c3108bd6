using UnityEngine;using System.Collections;using System.Collections.Generic;public class Home_Button_Yes : MonoBehaviour {	void OnMouseDown () {		Application.Quit ();	}}
