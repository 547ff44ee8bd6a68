/*
 * Each frame, this places the ship relative to the player camera. The x and y offsets come from
 * control input, and in control scheme 0 also from a followed object; they ease toward a target
 * and are clamped to a box around the camera, while z sits a variable gap ahead of the camera.
 * Once the level starts, the turbo state in Scene01MotionController picks the target speed, gap,
 * sound, thrust scroll speed and reticule offset, and each change of target speed starts a
 * 0.25-second linear ramp of curzspeed. Start spawns an invincibility bubble once, and all other
 * work happens in Update.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Ship01MotionManager : MonoBehaviour
{
    [NonSerialized]
    public static float enemyhoming = 0.002f;

    /// <summary>
    /// Default z gap between camera and ship outside turbo; it also seeds curzspacing on the first
    /// started frame.
    /// </summary>
    [NonSerialized]
    public static float zspacing = 7f;

    [NonSerialized]
    public static float zspacingturbo = 8.5f;

    /// <summary>
    /// Upper limit of the extra gap the Forward axis can add.
    /// </summary>
    [NonSerialized]
    public static float zspacingboost = 4f;

    [NonSerialized]
    public static float zspeed = 0.385f;

    /// <summary>
    /// Target speed in normal mode (plturbo 0); whenever it differs from tarspeed, a new ramp
    /// starts, so changing it mid-level retargets the speed.
    /// </summary>
    [NonSerialized]
    public static float custzspeed = 0.385f;

    [NonSerialized]
    public static float zspeedturbo = 1.125f;

    /// <summary>
    /// Current forward speed, written here only by the ramp in Update.
    /// </summary>
    [NonSerialized]
    public static float curzspeed;

    /// <summary>
    /// Read only under control scheme 0.
    /// </summary>
    public Transform followObject;

    /// <summary>
    /// Set once, to the ship's z, on the first started frame while it is still zero.
    /// </summary>
    public float zmark;

    public float ztimedisplace;

    private float zspacingboostact;

    /// <summary>
    /// Speed the ramp heads toward; 0 means the engine is off, and returning from 0 to normal mode
    /// plays the engine-on sound.
    /// </summary>
    private float tarspeed;

    /// <summary>
    /// Gap that curzspacing eases toward, rebuilt on every started frame.
    /// </summary>
    private float tarspace = 1.845f;

    /// <summary>
    /// Per-frame rate at 60 fps; tatarinc is this value scaled by deltaTime*60, so easing keeps the
    /// same pace at any frame rate.
    /// </summary>
    private float tarinc = 0.025f;

    private float tatarinc = 0.025f;

    /// <summary>
    /// Base rate for input offsets, scaled by deltaTime*60 and a per-scheme factor into kbtatarinc
    /// and kbdeltastep.
    /// </summary>
    private float kbtarinc = 0.075f;

    private float kbtatarinc = 0.015f;

    /// <summary>
    /// Used as is in normal mode; turbo uses three times it (1860) and engine-off a sixth by
    /// integer division (103).
    /// </summary>
    private int reticuleOffset = 620;

    public float xrangem = 3f;

    public float yrangem = 3f;

    /// <summary>
    /// Latches to 1 when levelstate is 1 and is never cleared here.
    /// </summary>
    public int started;

    public GameObject trackCam;

    /// <summary>
    /// Current z gap; zero means it is not yet initialised.
    /// </summary>
    public float curzspacing;

    public AudioClip turboOn;

    public AudioClip turboOff;

    public AudioClip engineOn;

    public AudioClip engineOff;

    /// <summary>
    /// Box for the final ship offset from the camera: x in [-5, 5], y in [-3, 3.2].
    /// </summary>
    private float gtdeltax = 5f;

    private float gtdeltay = 3.2f;

    private float lwdeltax = -5f;

    private float lwdeltay = -3f;

    /// <summary>
    /// Input-offset limits for scheme 0: x in [-3, 3], y in [-2, 2].
    /// </summary>
    private float gtkbdeltax = 3f;

    private float gtkbdeltay = 2f;

    private float lwkbdeltax = -3f;

    private float lwkbdeltay = -2f;

    /// <summary>
    /// Current input offset, stepped each frame toward tarkbdeltax and tarkbdeltay.
    /// </summary>
    private float kbdeltax;

    private float kbdeltay;

    private float tarkbdeltax;

    private float tarkbdeltay;

    private float kbdeltastep;

    /// <summary>
    /// Ramp length in seconds; acceladjdur appears only in a log message.
    /// </summary>
    private float acceldur = 0.25f;

    private float acceladjdur = 0.015f;

    private float acceladjcur;

    /// <summary>
    /// accelgap is the total change applied on top of accelbase, the speed when the ramp began;
    /// accelcur is the elapsed ramp time.
    /// </summary>
    private float accelgap;

    private float accelbase;

    private float accelcur;

    private int accelchange;

    private int damagechange;

    public Transform invBubble;

    /// <summary>
    /// Double-tap state for the button axes: a press sets tapCode (1 or 2 horizontal, 3 or 4
    /// vertical, by sign), tapCount counts presses, and tapCtr times the window.
    /// </summary>
    private int tapCount;

    private int tapCode;

    private int tapCodeLast;

    private float tapCtr;

    private float tapInt = 0.25f;

    private float tapShift = 6f;

    public virtual void Start()
    {
        invincibilityShell();
    }

    /// <summary>
    /// Spawns invBubble 10 units behind the ship and 1 unit above it, unparented, with the ship's
    /// rotation.
    /// </summary>
    public virtual void invincibilityShell()
    {
        Vector3 position = transform.position;
        position.z -= 10f;
        position.y++;
        Instantiate(invBubble, position, transform.rotation);
    }

    public virtual void Update()
    {
        // Fully assigned only when started is 1, just before it is written to the transform.
        Vector3 position = default(Vector3);
        float followX = 0f;
        float followY = 0f;
        float shipX = 0f;
        float shipY = 0f;
        // These stay zero in schemes 1 and 2, so there only input moves the ship.
        float offsetX = 0f;
        float offsetY = 0f;
        float deltaTime = Time.deltaTime;
        int controlScheme = GameManage.controlScheme;
        // Any scheme other than 0, 1 or 2 skips input and reuses the previous frame's kbdeltastep.
        if (controlScheme != 0)
        {
            if (controlScheme == 1 || controlScheme == 2)
            {
                // At 60 fps this gives tatarinc 0.025, kbtatarinc 0.15 and kbdeltastep 0.24 per
                // frame.
                tatarinc = deltaTime * (tarinc * 60f);
                kbtatarinc = deltaTime * (kbtarinc * 2f * 60f);
                kbdeltastep = deltaTime * (kbtarinc * 3.2f * 60f);
                // Buttons drive the target when the stick is centred or the controller is killed.
                if ((Input.GetAxis("HorizontalAx") == 0f && Input.GetAxis("VerticalAx") == 0f) || GameManage.controllerKill == 1)
                {
                    // The target accumulates here, so holding a button keeps moving the ship until
                    // the clamps stop it, and releasing leaves it where it is.
                    tarkbdeltax += Input.GetAxis("HorizontalBtn") * kbdeltastep;
                    tarkbdeltay += Input.GetAxis("VerticalBtn") * kbdeltastep;

                        // Cleared every frame, so it is non-zero only on the frame of a press.
                        tapCode = 0;

                        if (Input.GetButtonDown("HorizontalBtn"))
                        {
                            if (Input.GetAxis("HorizontalBtn") > 0f)
                            {
                                tapCode = 1;
                            }
                            else
                            {
                                tapCode = 2;
                            }
                            tapCount++;
                        }
                        if (Input.GetButtonDown("VerticalBtn"))
                        {
                            if (Input.GetAxis("VerticalBtn") > 0f)
                            {
                                tapCode = 3;
                            }
                            else
                            {
                                tapCode = 4;
                            }
                            tapCount++;
                        }

                        // On the second press, tapCodeLast still holds the first code, so equal
                        // codes mean the same direction was tapped twice; any second press resets
                        // the tracker.
                        if (tapCount == 2 && tapCode == tapCodeLast)
                        {
                            Debug.Log(RuntimeServices.op_Addition("Run tap ", tapCode));
                            tapCtr = 0f;
                            tapCode = 0;
                            tapCodeLast = 0;
                            tapCount = 0;
                        }
                        else if (tapCount == 2 && tapCode != tapCodeLast)
                        {
                            tapCtr = 0f;
                            tapCode = 0;
                            tapCodeLast = 0;
                            tapCount = 0;
                        }

                        // The timer runs only after a press, and tapCodeLast keeps the first code
                        // across the frames between taps.
                        if (tapCode != 0 || tapCodeLast != 0)
                        {
                            if (tapCode != 0)
                            {
                                tapCodeLast = tapCode;
                            }
                            tapCtr += Time.deltaTime;
                        }

                        // For example, if 0.3 s passes after a first tap with no second one, the
                        // state clears and the next tap counts as a first press.
                        if (tapCtr > tapInt)
                        {
                            tapCtr = 0f;
                            tapCode = 0;
                            tapCodeLast = 0;
                            tapCount = 0;
                        }
                }
                else
                {
                    tarkbdeltax += Input.GetAxis("HorizontalAx") * kbtatarinc;
                    tarkbdeltay += Input.GetAxis("VerticalAx") * kbtatarinc;
                }
                // The accumulated target is clamped to the same box as the final offset.
                if (tarkbdeltax < lwdeltax)
                {
                    tarkbdeltax = lwdeltax;
                }
                if (tarkbdeltay < lwdeltay)
                {
                    tarkbdeltay = lwdeltay;
                }
                if (tarkbdeltax > gtdeltax)
                {
                    tarkbdeltax = gtdeltax;
                }
                if (tarkbdeltay > gtdeltay)
                {
                    tarkbdeltay = gtdeltay;
                }
            }
        }
        else
        {
            // At 60 fps kbdeltastep is 0.1125, slower than in schemes 1 and 2.
            tatarinc = deltaTime * (tarinc * 60f);
            kbtatarinc = deltaTime * (kbtarinc * 60f);
            kbdeltastep = deltaTime * (kbtarinc * 1.5f * 60f);
            // Offset of the followed object from the camera, magnified; for example, 0.5 to the
            // right with xrangem 3 gives 1.5.
            followX = followObject.position.x - Scene01MotionController.plcamx;
            followY = followObject.position.y - Scene01MotionController.plcamy;
            offsetX = followX * xrangem;
            offsetY = followY * yrangem;
            if ((Input.GetAxis("HorizontalAx") == 0f && Input.GetAxis("VerticalAx") == 0f) || GameManage.controllerKill == 1)
            {
                // Here the target is absolute: full deflection gives 3 on x and 2 on y, and
                // releasing returns it to 0.
                tarkbdeltax = gtkbdeltax * Input.GetAxis("HorizontalBtn");
                tarkbdeltay = gtkbdeltay * Input.GetAxis("VerticalBtn");
            }
            else
            {
                tarkbdeltax = gtkbdeltax * Input.GetAxis("HorizontalAx");
                tarkbdeltay = gtkbdeltay * Input.GetAxis("VerticalAx");
            }
            if (kbdeltax > gtkbdeltax)
            {
                kbdeltax = gtkbdeltax;
            }
            if (kbdeltax < lwkbdeltax)
            {
                kbdeltax = lwkbdeltax;
            }
            if (kbdeltay > gtkbdeltay)
            {
                kbdeltay = gtkbdeltay;
            }
            if (kbdeltay < lwkbdeltay)
            {
                kbdeltay = lwkbdeltay;
            }
        }
        // Steps toward the target and snaps once within 0.3; for example, from 0 toward 3 at
        // 0.1125, about 24 steps reach 2.7 and the next frame snaps to 3.
        if (kbdeltax > tarkbdeltax + 0.3f)
        {
            kbdeltax -= kbdeltastep;
        }
        else if (kbdeltax < tarkbdeltax - 0.3f)
        {
            kbdeltax += kbdeltastep;
        }
        else
        {
            kbdeltax = tarkbdeltax;
        }
        if (kbdeltay > tarkbdeltay + 0.3f)
        {
            kbdeltay -= kbdeltastep;
        }
        else if (kbdeltay < tarkbdeltay - 0.3f)
        {
            kbdeltay += kbdeltastep;
        }
        else
        {
            kbdeltay = tarkbdeltay;
        }
        // The sum is clamped again so that follow plus input stays inside the box.
        offsetX += kbdeltax;
        offsetY += kbdeltay;
        if (offsetX < lwdeltax)
        {
            offsetX = lwdeltax;
        }
        if (offsetY < lwdeltay)
        {
            offsetY = lwdeltay;
        }
        if (offsetX > gtdeltax)
        {
            offsetX = gtdeltax;
        }
        if (offsetY > gtdeltay)
        {
            offsetY = gtdeltay;
        }
        shipX = Scene01MotionController.plcamx + offsetX;
        shipY = Scene01MotionController.plcamy + offsetY;
        // The 3.5 here is overwritten later in the same frame whenever plturbo is 1, 0 or -1.
        if (GameManage.levelstate == 1)
        {
            started = 1;
            ThrustSpin.scrollSpeed = 3.5f;
        }
        if (started == 1)
        {
            if (curzspacing == 0f)
            {
                curzspacing = zspacing;
            }
            // Each branch starts a ramp only when the target changes, using the current speed as
            // base so an interrupted ramp continues from where the speed is.
            if(Scene01MotionController.plturbo == 1) {
                if (tarspeed != zspeedturbo)
                {
                    Sfx2Handler.playClipAudio = turboOn;
                    Sfx2Handler.playClip = 1;
                    // The gap is measured from the old target; for example, 0.385 to turbo gives
                    // 0.74.
                    accelgap = zspeedturbo - tarspeed;
                    accelchange = 1;
                    accelcur = 0f;
                    accelbase = curzspeed;
                    acceladjcur = 0f;
                }
                tarspeed = zspeedturbo;
                tarspace = zspacingturbo;
                if (ThrustSpin.scrollSpeed != 4f)
                {
                    ThrustSpin.scrollSpeed = 4f;
                }
                MouseLookCustom.reticuleOffset = reticuleOffset * 3;
            }
            else if ( Scene01MotionController.plturbo == 0) {
                if (tarspeed == zspeedturbo)
                {
                    Sfx2Handler.playClipAudio = turboOff;
                    Sfx2Handler.playClip = 1;
                    accelgap = custzspeed - tarspeed;
                    accelchange = 1;
                    accelcur = 0f;
                    accelbase = curzspeed;
                    acceladjcur = 0f;
                    tarspeed = custzspeed;
                }
                // Coming back from engine-off (target 0) ramps up by the full custzspeed with the
                // engine-on sound.
                if (tarspeed == 0f)
                {
                    Sfx2Handler.playClipAudio = engineOn;
                    Sfx2Handler.playClip = 1;
                    accelgap = custzspeed;
                    accelchange = 1;
                    accelcur = 0f;
                    accelbase = curzspeed;
                    acceladjcur = 0f;
                    tarspeed = custzspeed;
                }
                // Reached when custzspeed has changed outside the cases above; the ramp to the new
                // value starts without a sound.
                if (tarspeed != custzspeed)
                {
                    accelgap = custzspeed - tarspeed;
                    accelchange = 1;
                    accelcur = 0f;
                    accelbase = curzspeed;
                    acceladjcur = 0f;



                    Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Speed Received: ", custzspeed), " curz at :"), curzspeed), " old tarspeed :"), tarspeed), " gap at:"), accelgap), " base at:"), accelbase));
                }
                tarspeed = custzspeed;
                tarspace = zspacing;
                if (ThrustSpin.scrollSpeed != 1.5f)
                {
                    ThrustSpin.scrollSpeed = 1.5f;
                }
                MouseLookCustom.reticuleOffset = reticuleOffset;
            } else if (Scene01MotionController.plturbo == -1) {
                // Engine-off ramps to zero; the resulting tarspeed of 0 is what the normal branch
                // later treats as a restart.
                if (tarspeed != 0f)
                {
                    Sfx2Handler.playClipAudio = engineOff;
                    Sfx2Handler.playClip = 1;
                    accelgap = 0f - tarspeed;
                    accelchange = 1;
                    accelcur = 0f;
                    accelbase = curzspeed;
                    acceladjcur = 0f;
                }
                tarspeed = 0f;
                tarspace = zspacing;
                if (ThrustSpin.scrollSpeed != 1f)
                {
                    ThrustSpin.scrollSpeed = 1f;
                }
                MouseLookCustom.reticuleOffset = reticuleOffset / 6;
            }
            // Forward adds 0.25 per frame (16 frames from 0 to 4) and backward removes 0.25 down
            // to 0; the boost stays when the axis is released.
            if (Input.GetAxis("Forward") > 0f)
            {
                zspacingboostact = zspacingboostact + 0.25f;
                if (zspacingboostact >= zspacingboost)
                {
                    zspacingboostact = zspacingboost;
                }
                ThrustSpin.scrollSpeed = 3f;
            }
            if (Input.GetAxis("Forward") < 0f)
            {
                zspacingboostact = zspacingboostact - 0.25f;
                if (zspacingboostact < 0f)
                {
                    zspacingboostact = 0f;
                }
                ThrustSpin.scrollSpeed = 1f;
            }
            // For example, normal mode with full boost gives 7 + 4 = 11.
            tarspace += zspacingboostact;
            if(accelchange == 1) {
                accelcur += deltaTime;
                acceladjcur += deltaTime;
                if (accelcur < acceldur)
                {
                    // Linear ramp: with base 0.385 and gap 0.74, at 0.125 s of 0.25 the speed is
                    // 0.385 + 0.74 * 0.5 = 0.755.
                    curzspeed = accelbase + accelgap * (accelcur / acceldur);
                    // Because the base and the gap come from different starting points, this value
                    // can pass tarspeed; it is then held at tarspeed in the direction of travel.
                    if (curzspeed != tarspeed)
                    {
                        if (accelgap > 0f)
                        {
                            if (curzspeed > tarspeed)
                            {
                                curzspeed = tarspeed;
                                Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Accel SHORT-finished after (", accelcur), ") flatten to "), tarspeed));
                            }
                        }
                        else if (curzspeed < tarspeed)
                        {
                            curzspeed = tarspeed;
                            Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Accel SHORT-finished after (", accelcur), ") flatten to "), tarspeed));
                        }
                    }
                    else
                    {
                        Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Accel finished TOO QUICK (", acceladjcur), "/"), acceladjdur), ")  ("), accelcur), "/"), acceldur), ")  flatten to "), tarspeed));
                    }
                    // Cleared on every ramp frame; it feeds only the log message above.
                    acceladjcur = 0f;
                }
                if (accelcur >= acceldur)
                {
                    Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Accel finished after (", accelcur), ") flatten "), curzspeed), " to "), tarspeed));
                    curzspeed = tarspeed;
                    accelchange = 0;
                    accelcur = 0f;
                    acceladjcur = 0f;
                }
            }
            // Eases by 4*tatarinc per frame and snaps within 8*tatarinc; at 60 fps that is steps
            // of 0.1 in a 0.2 band, so going from 7 to 8.5 takes about 14 frames.
            if (curzspacing > tarspace + tatarinc * 8f)
            {
                curzspacing -= tatarinc * 4f;
            }
            else if (curzspacing < tarspace - tatarinc * 8f)
            {
                curzspacing += tatarinc * 4f;
            }
            else
            {
                curzspacing = tarspace;
            }
            if (zmark == 0f)
            {
                zmark = transform.position.z;
            }
            position.z = Scene01MotionController.plcamz + curzspacing;
            position.x = shipX;
            position.y = shipY;
            transform.position = position;
        }
    }
}
