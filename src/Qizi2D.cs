using UnityEngine;

/// <summary>
/// Holds references to the piece's face and base objects.
/// </summary>
public class Qizi2D : MonoBehaviour {

	public GameObject qiziFace;
	public GameObject qiziBase;
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{

	}
	
}
