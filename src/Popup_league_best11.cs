/*
 * Empty MonoBehaviour whose constructor, Start and Update contain no code.
 */
using UnityEngine;

public class Popup_league_best11 : MonoBehaviour 
{
    public Popup_league_best11() { }

	private void Start() 
    {
	}

	private void Update() 
    {
	}
}
