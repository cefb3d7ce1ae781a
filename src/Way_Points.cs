using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Moves this object through a PathWay's nodes, steering towards objectToMoveTowards.
/// </summary>
public class Way_Points : MonoBehaviour {
    
    public Transform objectToMoveTowards;
    public PathWay path;
    public float speed;
    public float turnSpeed;

    public int currentNodeIndex;
    Transform currentNodeTransform;
    public bool isCustomStart;
    bool follow=true;
    // Use this for initialization
   void Start()
    {
        follow = false;
        Debug.Log("TrainWayPointFollow starts");
        if (isCustomStart)
        {
            setCustomStartNode(objectToMoveTowards.gameObject);
        }
        else {
            currentNodeTransform = path.nodes[currentNodeIndex].transform;
            
        }
        
    }
	
	// Update is called once per frame
	void Update () {
        if (follow)
        {
            //transform sisn't our character
            //This code creates a rotation towards the desired 
            //node, the node movement is not curved you can do
            //the curved movement , from unity documentation 
            //tutorial they just rotate towards the node 
            //you can use this link to do curved movement
            //https://www.youtube.com/watch?v=KFdwB0BsXfo

            float turnFraction = Mathf.Clamp01(turnSpeed * Time.deltaTime);

            // Turns only part of the way each frame, so the path bends gradually;
            // objectToMoveTowards must be set before following starts.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(objectToMoveTowards.position - transform.position), turnFraction);
            //move towards using forward direction 
            
            float moveDistance = Mathf.Clamp01(speed * Time.deltaTime);
            
            transform.position += transform.forward * moveDistance;
            //you can draw a line to see path created between nodes ,its just a line
            
            Debug.DrawLine(transform.position, objectToMoveTowards.position, Color.cyan);
            //this block of code is used if we have a close/circular path 
            //then we resent the code
            checkAndChangeNextNode();
        }
	}
    //for checking if train is close to next node and moving to the next node
    void checkAndChangeNextNode()
    {
        // A node counts as reached within 2 units; move too fast or turn too slowly and the object
        // can circle it.
        if ((transform.position - path.nodes[currentNodeIndex].transform.position).magnitude < 2f) {
            // At the last node of a path that is not circular the object stops following.
            if (!path.isCircular && currentNodeIndex == path.nodes.Length - 1)
            {
                follow = false;
                return;
            }
            currentNodeIndex++;
            objectToMoveTowards = path.nodes[currentNodeIndex % path.nodes.Length];
        }
        
        // On a circular path, passing the last node goes back to node 0.
        if (path.isCircular&&path.nodes.Length==currentNodeIndex)
        {
            currentNodeIndex = 0;
            objectToMoveTowards = path.nodes[currentNodeIndex];
            currentNodeTransform = path.nodes[currentNodeIndex].transform;
        }
    }
    //this code is used to move train to new path i.e between stations/stops
   public void setNewPath(PathWay path_)
    {
        Debug.Log("setting New Path for" + gameObject.name);
        path = path_;
        currentNodeIndex = 0;
        objectToMoveTowards = path.nodes[currentNodeIndex];
        currentNodeTransform = path.nodes[currentNodeIndex].transform;

        // Following stays off until setCustomStartNode runs.
        follow = false;
    }
    //this code is used for the object to know about which stop is currently active
   public  void setCustomStartNode(GameObject customStartNode)
    {
        Debug.Log("setting new path with custom node");

        // Nodes are matched by name, so duplicate names resolve to the first one; with no match
        // the index stays the same, yet following still starts.
        for (int i = 0; i < path.nodes.Length; i++)
        {
            if (customStartNode.name == path.nodes[i].name)
            {
                Debug.Log("---->customNodeIndex:" + i);
                currentNodeIndex = i;
                objectToMoveTowards = path.nodes[i];
                currentNodeTransform = objectToMoveTowards.transform;
                break;
            }
        }
        follow = true;
    }
}
