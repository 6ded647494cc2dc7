/*
 * Pans this object's transform by mouse drag with inertia, keeps it inside the map bounds, and
 * zooms the camera's orthographic size with a two-finger pinch. LateUpdate does nothing until the
 * main player and the cell grid exist. It then subscribes to every cell's click event and centres
 * once on the escort node. After that, on each frame where the player can move by UI, it reads
 * input, applies speed, clamps the position through CalcPos and decays speed toward zero. A drag
 * only begins after a cell click arms it, and releasing the mouse disarms it.
 */
using UnityEngine;

namespace ClientLogic
{
    public class MapMove : MonoBehaviour
    {
        /// <summary>
        /// Amount per second taken off each axis of speed. For example, speed.x 0.5 with
        /// deceleration.x 1 at 60 fps loses about 0.0167 per frame and stops after about 30 frames.
        /// The z value is never read.
        /// </summary>
        public Vector3 deceleration = new Vector3(1, 1, 0);
        /// <summary>
        /// beginP is the screen point of the previous drag sample and endP is the latest one. speed
        /// is the world-space offset subtracted from the position each frame.
        /// </summary>
        Vector2 beginP = Vector2.zero;
        Vector2 endP = Vector2.zero;
        Vector3 speed = Vector3.zero;


    	// ---- Zoom Begin ----

    	public Camera eyeCamera;
    	/// <summary>
    	/// Pixels of change in pinch distance per unit of orthographicSize: with 100, fingers
    	/// moving 200 px closer together raise the size by 2.
    	/// </summary>
    	public float zoomFactor = 100;
    	/// <summary>
    	/// Upper and lower bounds on orthographicSize after a pinch.
    	/// </summary>
    	public float maxScale = 10;
    	public float minScale = 7;



        void Awake()
        {
            
        }

        // Use this for initialization
        void Start()
        {
            if (eyeCamera == null) {
            }
        }

        void OnDisable()
        
        {
            
        }

        /// <summary>
        /// Set once the cell click handlers are attached. Until then LateUpdate only retries this
        /// setup.
        /// </summary>
        bool Inited;

	    void LateUpdate()
	    {
            var mainPlayer = Global.MainMeManager.Player;
            if( null == mainPlayer)
            {
                return;
            }

		    if( false == Inited){
                CellGrid cg = GuiManager.Instance.cellGrid;

			    // Setup is retried on every frame until the grid and its cells exist.
			    if (cg == null || cg.Cells == null) {
				    return;
			    }   
			    foreach (Cell c in cg.Cells) {
				    c.CellClicked += OnCellClicked;
			    }
			    Inited = true;
                // Returns right after centring, so the first initialised frame applies no drag or
                // inertia.
                FollowMe();
			    return;
		    }

            if (!mainPlayer.CanMoveByUI())
            {
                return;
            }

		    MouseMove();

		    if( Vector3.zero == speed){
			    return ;
		    }
		    float x = transform.position.x;
		    float y = transform.position.y;

		    // speed is start minus current in world units, so subtracting it moves the map along
		    // with the pointer.
		    x -= speed.x;
		    y -= speed.y;
	    	CalcPos(ref x,ref y);

			GameObjectD.MySetPosition(transform,new Vector3(x, y , transform.position.z));
    		

		    // Each axis snaps to zero below 0.01. Otherwise it decays toward zero and is clamped
		    // there rather than flipping sign.
		    if( Mathf.Abs(speed.x) < 0.01f)
		    {
			    speed.x = 0;
		    }
		    else if( speed.x > 0)
		    {
			    speed.x -= deceleration.x * Time.deltaTime;
			    if( speed.x < 0){
				    speed.x = 0;
			    }
		    }else{
			    speed.x += deceleration.x * Time.deltaTime;
			    if( speed.x > 0){
				    speed.x = 0;
			    }

		    }

		    if( Mathf.Abs(speed.y) < 0.01f)
		    {
			    speed.y = 0;
		    }
		    else if( speed.y > 0)
		    {
			    speed.y -= deceleration.y * Time.deltaTime;
			    if( speed.y < 0){
				    speed.y = 0;
			    }
		    }else{
			    speed.y += deceleration.y * Time.deltaTime;
			    if( speed.y > 0){
				    speed.y = 0;
			    }

		    }

		    // Re-anchors at the latest point, so the next Moveing measures only the movement since
		    // this frame and speed stays a per-frame delta.
		    beginP = endP;
		    if( speed.x == 0 && speed.y == 0)
		    {
			    speed = Vector3.zero;
		    }
	    }

        /// <summary>
        /// Negates the escort node's local position so that the node lands at the origin, then
        /// clamps the result. With no escort node the offset stays zero and the map goes to its
        /// centre.
        /// </summary>
        void FollowMe()
        {
            Vector3 diff1 = new Vector3();
            if (Global.MainMeManager.Player.MyShipsEscortNode)
            {
                diff1 = Global.MainMeManager.Player.MyShipsEscortNode.transform.localPosition;
            }

		    float x = -diff1.x;
		    float y = -diff1.y;
		    CalcPos(ref x,ref y);

		  GameObjectD.MySetPosition(transform,new Vector3(x, y , transform.position.z));
        }

	    /// <summary>
	    /// The visible size is 2 × orthographicSize tall and aspect times that wide. Example: map
	    /// width 40, size 7, aspect 16/9 gives a view 14 tall and about 24.9 wide, so xOffset = |20
	    /// − 12.44| ≈ 7.56 and x is clamped to ±7.56. An axis where the map is no larger than the
	    /// view keeps its current position. For a perspective camera the half-view offsets are
	    /// zero, so the limits become half the map.
	    /// </summary>
	    void CalcPos( ref float x,ref float y)
	    {
		    float cw =  GuiManager.Instance.cellGrid.MapWith;
		    float ch =   GuiManager.Instance.cellGrid.MapHeight;

    		
		    float b = eyeCamera.orthographicSize * 2;
		    Vector2 size = new Vector2( eyeCamera.aspect * b,b );

		    float cameraXoffset = eyeCamera.orthographic ? size.x / 2 : 0.0f;
		    float cameraYoffset = eyeCamera.orthographic ? size.y / 2 : 0.0f;


		    float xOffset = Mathf.Abs(cw / 2 - cameraXoffset);
		    float yOffset = Mathf.Abs(ch / 2 - cameraYoffset);

		    if( cw > size.x ){
			    x = Mathf.Clamp(x,-xOffset,xOffset);
		    }else{
			    x = transform.position.x;
		    }

		    if( ch > size.y ){
			    y = Mathf.Clamp(y,-yOffset,yOffset);
		    }else{
			    y = transform.position.y;
		    }

	    }



	    void OnCellClicked(object sender, System.EventArgs e) {
		    onCellButtonDown = true;
	    }

	    bool onCellButtonDown = false;
	    bool onMouseButtonDown = false;
	    bool isUpdateTouch = false;
	    /// <summary>
	    /// On the press frame the flag makes the held-button branch call MoveBegin to set the
	    /// anchor, and later frames call Moveing. Release clears both flags, so dragging stops
	    /// until another cell is clicked.
	    /// </summary>
	    void MouseMove()
	    {
            if (onCellButtonDown == false)
            {
                return;
            }
		    if( Input.GetMouseButtonDown(0)){
			    onMouseButtonDown = true;
		    }else if( Input.GetMouseButtonUp(0)){
			    onMouseButtonDown = false;
			    onCellButtonDown = false;
		    }

		    if( Input.GetMouseButton(0) ){
			    if( onMouseButtonDown ){
				    MoveBegin(Input.mousePosition);
				    onMouseButtonDown = false;
			    }else{
				    Moveing(Input.mousePosition);
			    }
		    }

            if (Input.touchCount == 2)
            {
                ScaleCameraSize();
            }
           
	    }

	    /// <summary>
	    /// Touch version of the drag. Any touch beginning or ending sets isUpdateTouch, so the next
	    /// single-touch sample re-anchors instead of jumping from a stale point.
	    /// </summary>
	    void UpdateTargetPositon()
	    {
            
                if (Input.touchCount == 0)
                {
                    onCellButtonDown = false;
                    return;
                }
                if (onCellButtonDown == false)
                {
                    return;
                }

		    if( isUpdateTouch == false){
			    for(int i=0; i<Input.touchCount; ++i){
				    TouchPhase tp=Input.GetTouch(i).phase;
				    if( tp == TouchPhase.Began || tp == TouchPhase.Canceled || tp == TouchPhase.Ended){
					    isUpdateTouch = true;
					    break;
				    }else{
					    continue;
				    }
			    }
		    }
		    if( Input.touchCount == 1 ){
			    if( isUpdateTouch ){
				    MoveBegin(Input.GetTouch(0).position);
				    isUpdateTouch = false;
			    }else{
				    if( Input.GetTouch(0).phase == TouchPhase.Moved){
					    Moveing(Input.GetTouch(0).position);
				    }
			    }
		    }    

	    }

	    /// <summary>
	    /// Zeroing speed also cancels any leftover inertia when a new drag starts.
	    /// </summary>
	    void MoveBegin( Vector3 point ){
		    beginP = point;
		    speed = Vector3.zero;
	    }
	    void Moveing( Vector3 point ){
		    endP = point;
		    // The transform's z is passed as the depth for both conversions, so the difference is
		    // in the map's plane.
		    Vector3 a = eyeCamera.ScreenToWorldPoint(new Vector3(beginP.x, beginP.y, transform.position.z));
		    Vector3 b = eyeCamera.ScreenToWorldPoint(new Vector3(endP.x, endP.y, transform.position.z));
    		
		   speed = a - b;
	    }
	    void MoveEnd( Vector3 point ){
            MoveBegin(point);
	    }
#region ScaleMap

	    /// <summary>
	    /// Touches from the previous pinch frame, used as the baseline distance.
	    /// </summary>
	    Touch oldTouch1;
	    Touch oldTouch2;


	    /// <summary>
	    /// If any touch began or ended this frame, the method only stores a baseline. Otherwise the
	    /// size changes by (old − new distance) / zoomFactor. Example: old 300, new 400, factor 100
	    /// gives −1, so size 9 becomes 8. Spreading the fingers shrinks the size and zooms in, and
	    /// the result is clamped to [minScale, maxScale].
	    /// </summary>
	    void ScaleCameraSize()
	    {
            Touch newTouch1 = Input.GetTouch(0);
            Touch newTouch2 = Input.GetTouch(1);

            for (int i = 0; i < Input.touchCount; ++i)
            {
                TouchPhase tp = Input.GetTouch(i).phase;
                if (tp == TouchPhase.Began || tp == TouchPhase.Canceled || tp == TouchPhase.Ended)
                {
                    oldTouch2 = newTouch2;
                    oldTouch1 = newTouch1;
                    return; 
                }

            }
    		
		    float oldDistance = Vector2.Distance(oldTouch1.position, oldTouch2.position);
		    float newDistance = Vector2.Distance(newTouch1.position, newTouch2.position);

		    float offset = oldDistance - newDistance;

		    float scaleFactor = offset / zoomFactor;

		    float newSize = eyeCamera.orthographicSize;
		    newSize += scaleFactor;
		    if (newSize < minScale) {
			    newSize = minScale;
		    } else if(newSize > maxScale) {
			    newSize = maxScale;
		    }
		    eyeCamera.orthographicSize = newSize;

		    oldTouch1 = newTouch1;
		    oldTouch2 = newTouch2;

	    }
    }
#endregion
}
