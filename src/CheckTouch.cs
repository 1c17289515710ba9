/*
 * Turns a drag that does not start over UI into a horizontal camera pan. Update records where the
 * press began and tracks the offset each frame. Once the offset passes 5% of screen width,
 * toAddFingerAction moves the camera's local x one maxX step, within ±maxX, with a one-second
 * tween. The state then stays ADD until release, so each press pans at most once.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class CheckTouch : MonoBehaviour {
    public Transform maincamera;

    //手势灵敏度
    private float fingerActionSensitivity = 0;

    //滑动屏幕开始坐标[x,y]
    private float fingerBeginX = 0;
    private float fingerBeginY = 0;

    //滑动屏幕结束坐标[x,y]
    private float fingerCurrentX = 0;
    private float fingerCurrentY = 0;

    //滑动屏幕的偏移量[x,y]
    private float fingerSegmentX = 0;
    private float fingerSegmentY = 0;

    //Finger当前的动作
    private int fingerTouchState = 0;

    //Finger动作常量
    private int FINGER_STATE_NULL = 0;
    private int FINGER_STATE_TOUCH = 1;
    private int FINGER_STATE_ADD = 2;

    private void Start()
    {
        // For example, 54 px on a 1080-wide screen; it is compared squared against the squared
        // offset, so no square root is needed.
        this.fingerActionSensitivity = Screen.width * 0.05f;

        this.fingerBeginX = 0;
        this.fingerBeginY = 0;

        this.fingerCurrentX = 0;
        this.fingerCurrentY = 0;

        this.fingerSegmentX = 0;
        this.fingerSegmentY = 0;

        this.fingerTouchState = FINGER_STATE_NULL;

        // Scales maxX by aspect relative to 0.5625 (9/16). A 1920x1080 screen gives a factor of 1,
        // keeping 3.9; 2340x1080 gives 0.82, or about 3.2.
        maxX = (float)Screen.height / (float)Screen.width / 0.5625f * maxX;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
        {
            // For touches, fingerId is passed because the no-argument form tests the mouse
            // pointer.
            bool overUI = Input.touchCount > 0
                ? EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId)
                : EventSystem.current.IsPointerOverGameObject();
            if (overUI)
                clickedUI = true;
            else
                clickedUI = false;
        }
        // clickedUI keeps its value until the next press, so a press that began over UI is ignored
        // for its whole length, including its release.
        if (clickedUI)
            return;
        //鼠标单击时开始检测移动动作
        if (Input.GetKeyDown(KeyCode.Mouse0) && this.fingerTouchState == FINGER_STATE_NULL)
        {
            this.fingerTouchState = FINGER_STATE_TOUCH;

            this.fingerBeginX = Input.mousePosition.x;
            this.fingerBeginY = Input.mousePosition.y;
        }

        //如果触摸开始
        if (this.fingerTouchState == FINGER_STATE_TOUCH)
        {
            //获取当前坐标
            this.fingerCurrentX = Input.mousePosition.x;
            this.fingerCurrentY = Input.mousePosition.y;

            //计算出从开始到现在坐标偏移量
            this.fingerSegmentX = this.fingerCurrentX - this.fingerBeginX;
            this.fingerSegmentY = this.fingerCurrentY - this.fingerBeginY;
        }

        //如果触摸开始
        if (this.fingerTouchState == FINGER_STATE_TOUCH)
        {
            //计算偏移量模
            float len = fingerSegmentX * fingerSegmentX + fingerSegmentY * fingerSegmentY;

            //如果模大于灵敏度，约定为滑动屏幕
            if (len > (this.fingerActionSensitivity * this.fingerActionSensitivity))
            {
                // Fires only once per press, because the call changes the state away from TOUCH.
                this.toAddFingerAction();
            }
        }

        // Reset to NULL on release, whether the press was still TOUCH or had become ADD, so the
        // next press can start a gesture.
        if (Input.GetKeyUp(KeyCode.Mouse0))
        {
            this.fingerTouchState = FINGER_STATE_NULL;
        }
    }

    float maxX = 3.9f;
    //处理手势滑动事件
    private void toAddFingerAction()
    {
        //设置为滑动
        this.fingerTouchState = FINGER_STATE_ADD;
        
        //将小位移量定义为0
        if (Mathf.Abs(fingerSegmentX) > Mathf.Abs(fingerSegmentY))
            this.fingerSegmentY = 0;
        else
            this.fingerSegmentX = 0;

        //判断方向所在位置
        if (this.fingerSegmentX != 0 && this.fingerSegmentY == 0)
        {
            float x = maxX;

            //右
            if (this.fingerSegmentX > 0)
            {
                // A rightward drag moves the camera left by maxX, clamped at -maxX. With maxX 3.9,
                // a camera at 0 goes to -3.9; at -3.9 the target clamps to -3.9 again.
                x = -x + maincamera.position.x;
                if (x < -maxX)
                    x = -maxX;
                
            }
            //左
            if (this.fingerSegmentX < 0)
            {
                x = x + maincamera.position.x;
                if (x > maxX)
                    x = maxX;
            }
            // Skips the tween when the camera already sits at the target, as it does at either
            // edge.
            if(maincamera.position.x != x)
                maincamera.DOLocalMoveX(x, 1);
        }

    }

    bool clickedUI;
}
