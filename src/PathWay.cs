using UnityEngine;
/// <summary>
/// Runs in the editor too, so the node list and debug lines are rebuilt while editing.
/// </summary>
[ExecuteInEditMode]
public class PathWay : MonoBehaviour {

	public Transform[] nodes;

	public bool isCircular;

	// Use this for initialization

	void Start () {
      //  GetComponentsInChildren<Transform>() will also return the transform of 
      //your game objects so for excluding them we are creating an extra array 
      //game object and the storing the corresponding nodes from the array in
      //the array of the path class
		Transform[] tempNodes=GetComponentsInChildren<Transform>();
		// GetComponentsInChildren includes this object's own transform first, so it is skipped;
		// with no children nodes is empty.
		nodes=new Transform[tempNodes.Length-1];
		for(int i=0;i<nodes.Length;i++){
			nodes[i]=tempNodes[i+1];
		}
	}
	
	// Update is called once per frame
	void Update () {
        // just for debugging this is how you draw checking path 
		for(int i=0;i<nodes.Length-1;i++){
			// Subtracting Vector3.down raises each drawn line one unit above the nodes.
			Debug.DrawLine(nodes[i].position-Vector3.down,nodes[i+1].position-Vector3.down,Color.magenta);
		}
	}
}
