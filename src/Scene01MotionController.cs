/*
 * Drives an object along a scripted path made of legs. Each leg is a stretch of forward (z) travel
 * with optional up/down and left/right drift toward limits, an optional time limit, a gun flag and
 * an optional custom forward speed. Setup code fills the static leg and act lists through addMove
 * and addAct, and queues messages and music on GameManage. While GameManage.levelstate is 0,
 * loadAct places this object and the objects named OVRBullpenBox and Space_Shooter at an act's
 * start and points the leg, music and message cursors at it; it is called directly or through
 * forceact. While levelstate is 1 and the game isn't over, Update loads one leg at a time, eases
 * the lateral axes into their limits, translates the object and ends the leg on z or on time,
 * publishing position and speeds in static fields.
 */
using System;
using UnityEngine;

[Serializable]
public class Scene01MotionController : MonoBehaviour
{
    /// <summary>
    /// Forward speed in units per frame at 60 fps; Update overwrites it with
    /// Ship01MotionManager.curzspeed on every running frame, so an Inspector value is replaced once
    /// the level runs.
    /// </summary>
    public float plzspeed = 0;
    [NonSerialized]
    public static float plcurrentz;
    /// <summary>
    /// Lateral speeds in units per frame at 60 fps; a leg replaces both only when it moves on at
    /// least one lateral axis, otherwise the previous values stay.
    /// </summary>
    private float plyspeed = 0.2f;
    private float plxspeed = 0.2f;
    /// <summary>
    /// Per-second displacements: the current speeds times 60, later multiplied by Time.deltaTime in
    /// Update.
    /// </summary>
    private float ztimedisplace;
    private float ytimedisplace;
    private float xtimedisplace;
    private float xold;
    private float yold;
    private float zold;
    [NonSerialized]
    public static float plactyspeed;
    [NonSerialized]
    public static float plactxspeed;
    [NonSerialized]
    public static float plcamx;
    [NonSerialized]
    public static float plcamy;
    [NonSerialized]
    public static float plcamz;
    /// <summary>
    /// Per-frame lateral target speeds, set in each switch case; if a direction code is not 0, 1 or
    /// 9, no case matches and the previous frame's value is reused.
    /// </summary>
    private float taryspeed;
    private float tarxspeed;
    private float tarincall = 0.005f;
    /// <summary>
    /// Direction codes copied from the leg: 9 moves negative (down or left), 1 positive, 0 none;
    /// each drops to 0 once its limit is reached.
    /// </summary>
    private int plascend = 0;
    private int plright = 0;
    private int doonce = 0;
    [NonSerialized]
    public static UnityScript.Lang.Array movecontainer = new UnityScript.Lang.Array();
    [NonSerialized]
    public static UnityScript.Lang.Array actcontainer = new UnityScript.Lang.Array();
    [NonSerialized]
    public static UnityScript.Lang.Array newmovecontainer = new UnityScript.Lang.Array();
    [NonSerialized]
    public static int moves = 0;
    [NonSerialized]
    public static int acts = 0;
    [NonSerialized]
    public static int moveat = 0;
    /// <summary>
    /// 1 when no leg is in progress, so Update may load the next one; it starts at 1 so the first
    /// leg loads on the first running frame.
    /// </summary>
    private int movecomplete = 1;
    private int moveascend = 9;
    private int moveright = 0;
    private int moveturbo = 0;
    /// <summary>
    /// Running sum of the per-frame z distances moved during the current leg.
    /// </summary>
    private float movezcounter = 0;
    private int moveframecounter = 0;
    [NonSerialized]
    public static float movetimecounter = 0;
    [NonSerialized]
    public static float moveactualtimecounter = 0;
    private float movezmax = 0;
    private float movexmax = 0;
    private float moveymax = 0;
    /// <summary>
    /// 1 when the axis needs no more limit checks, because its limit was reached or no leg is
    /// running; set to 0 as each leg loads.
    /// </summary>
    private int movexreached = 1;
    private int moveyreached = 1;
    /// <summary>
    /// Seconds allowed for the leg; 0 means the leg ends on reaching its z instead.
    /// </summary>
    private float movetimemax = 0;
    /// <summary>
    /// 1 turns Shooter.gunActive on in each running frame; any other value turns it off.
    /// </summary>
    private int movegun = 1;
    [NonSerialized]
    public static int forceact = -1;
    [NonSerialized]
    public static int sharedAct = -1;
    [NonSerialized]
    public static int plturbo = -1;
    /// <summary>
    /// World position used when loadAct gets an act number of 0 or less.
    /// </summary>
    public float resetposx = -3.92519f;
    public float resetposy = 1996.554f;
    public float resetposz = -9313.656f;

    /// <summary>
    /// Transform.position returns a copy of the Vector3, so one component is changed on the copy
    /// and the whole vector written back; the Y and Z helpers work the same way.
    /// </summary>
    private static void SetPositionX(Transform target, float value)
    {
        Vector3 position = target.position;
        position.x = value;
        target.position = position;
    }

    private static void SetPositionY(Transform target, float value)
    {
        Vector3 position = target.position;
        position.y = value;
        target.position = position;
    }

    private static void SetPositionZ(Transform target, float value)
    {
        Vector3 position = target.position;
        position.z = value;
        target.position = position;
    }

    /// <summary>
    /// Appends one leg and counts it in moves, so the order of calls is the order the legs run. The
    /// values are boxed as given, and the float and int casts in Update rely on these parameter
    /// types.
    /// </summary>
    public virtual void addMove(float pmzduration, int pmydir, int pmxdir, int pmturbo, float pmlxspeed, float pmlyspeed, float pmxlimit, float pmylimit, float pmtimelimit, int pmgun, float pmspeed)
    {
        movecontainer.Push(new UnityScript.Lang.Array(
            pmzduration,
            pmydir,
            pmxdir,
            pmturbo,
            pmlxspeed,
            pmlyspeed,
            pmxlimit,
            pmylimit,
            pmtimelimit,
            pmgun,
            pmspeed
        ));

        moves++;
    }

    /// <summary>
    /// Stores the current leg count as the act's first leg, so the act starts with the next leg
    /// addMove adds. Example: after three addMove calls, addAct stores 3, and loading this act
    /// starts at the fourth leg.
    /// </summary>
    public virtual void addAct(float pxcoord, float pycoord, float pzcoord, int pmusicidx, int pcommidx)
    {
        actcontainer.Push(new UnityScript.Lang.Array(
            pxcoord,
            pycoord,
            pzcoord,
            pmusicidx,
            pcommidx,
            moves
        ));
    }

    /// <summary>
    /// Queues a clip as [z, clip, 0] on GameManage and bumps its message count; addMusic below does
    /// the same for music.
    /// </summary>
    public virtual void addMessage(float theZ, string theClip)
    {
        UnityScript.Lang.Array newmsg = new UnityScript.Lang.Array();
        newmsg.Push(theZ);
        newmsg.Push(theClip);
        newmsg.Push(0);

        GameManage.messages++;
        GameManage.messagecontainer.Push(newmsg);
    }

    public virtual void addMusic(float theZ, string theClip)
    {
        UnityScript.Lang.Array newmsc = new UnityScript.Lang.Array();
        newmsc.Push(theZ);
        newmsc.Push(theClip);
        newmsc.Push(0);

        GameManage.musics++;
        GameManage.musiccontainer.Push(newmsc);
    }

    /// <summary>
    /// Seeds the position snapshot before the first running frame.
    /// </summary>
    public virtual void Start()
    {
        print("Spaceship & OVR Motion Controller Script v0.8 (Core)");

        plcamz = this.transform.position.z;
        plcamx = this.transform.position.x;
        plcamy = this.transform.position.y;
    }

    /// <summary>
    /// Does nothing unless GameManage.levelstate is 0. A positive pact is a 1-based act number, so
    /// act 1 reads actcontainer[0], and it must not exceed the number of acts added. OVRBullpenBox
    /// and Space_Shooter must both exist, since GameObject.Find returns null for a missing name.
    /// </summary>
    public virtual void loadAct(int pact)
    {
        if (GameManage.levelstate == 0) {
            GameObject theTrack = GameObject.Find("OVRBullpenBox");

            if (pact > 0) {
                sharedAct = pact;

                UnityScript.Lang.Array nextact = (UnityScript.Lang.Array)actcontainer[pact - 1];

                print("Going to " + nextact[0] + " " + nextact[1] + " " + nextact[2]);

                SetPositionX(this.transform, (float)nextact[0]);
                SetPositionY(this.transform, (float)nextact[1]);
                SetPositionZ(this.transform, (float)nextact[2]);

                // OVRBullpenBox ends up 1 unit above and 6 units ahead of the act point: each axis
                // is set first, then the offset is added to the value just written.
                SetPositionX(theTrack.transform, (float)nextact[0]);
                SetPositionY(theTrack.transform, (float)nextact[1]);
                SetPositionY(theTrack.transform, theTrack.transform.position.y + 1);
                SetPositionZ(theTrack.transform, (float)nextact[2]);
                SetPositionZ(theTrack.transform, theTrack.transform.position.z + 6);

                float theShipZcoord = (float)nextact[2];

                // Space_Shooter stands at the act's x and y, ahead on z by
                // Ship01MotionManager.zspacing.
                theShipZcoord = theShipZcoord + Ship01MotionManager.zspacing;

                print("Ship Going to " + nextact[0] + " " + nextact[1] + " " + theShipZcoord);

                theTrack = GameObject.Find("Space_Shooter");

                SetPositionX(theTrack.transform, (float)nextact[0]);
                SetPositionY(theTrack.transform, (float)nextact[1]);
                SetPositionZ(theTrack.transform, theShipZcoord);

                print("Music waiting for clip idx: " + nextact[3]);
                print("Comm waiting for clip idx: " + nextact[4]);
                print("Move system waiting for leg idx: " + nextact[5]);

                // Point the music, message and leg cursors at the act. Example: with 10 legs and
                // an act whose first leg index is 4, moveat becomes 4 and moves 6, so only the
                // fifth leg onward remains.
                GameManage.musicat = (int)nextact[3];
                GameManage.messageat = (int)nextact[4];
                moveat = (int)nextact[5];
                moves = movecontainer.length - moveat;
            } else {
                // An act number of 0 or less resets to the default start and rewinds every cursor,
                // keeping the same offsets for the two other objects.
                print("Going to reset pos");

                SetPositionX(this.transform, resetposx);
                SetPositionY(this.transform, resetposy);
                SetPositionZ(this.transform, resetposz);

                sharedAct = -1;

                SetPositionX(theTrack.transform, this.transform.position.x);
                SetPositionY(theTrack.transform, this.transform.position.y + 1);
                SetPositionZ(theTrack.transform, this.transform.position.z + 6);

                print("Ship Going to " + this.transform.position.x + " " + this.transform.position.y + " " + (this.transform.position.z + Ship01MotionManager.zspacing));

                theTrack = GameObject.Find("Space_Shooter");

                SetPositionX(theTrack.transform, this.transform.position.x);
                SetPositionY(theTrack.transform, this.transform.position.y);
                SetPositionZ(theTrack.transform, this.transform.position.z + Ship01MotionManager.zspacing);

                print("Music waiting for clip idx: 0");
                print("Comm waiting for clip idx: 0");
                print("Move system waiting for leg idx: 0");

                GameManage.musicat = 0;
                GameManage.messageat = 0;
                moveat = 0;
                moves = movecontainer.length;
            }
        }
    }

    public virtual void Update()
    {
        // Updated before the state check, so plcurrentz stays current even when the level isn't
        // running.
        plcurrentz = this.transform.position.z;

        // The path only advances while the game isn't over and levelstate is 1; otherwise a
        // pending forceact is handled.
        if (GameManage.gameover == 0 && GameManage.levelstate == 1) {
            float dt = Time.deltaTime;
            float zdep = 0;
            float xdep = 0;

            plzspeed = Ship01MotionManager.curzspeed;

            // Pre-move snapshot; the leg progress check below measures the z step against plcamz.
            plcamz = this.transform.position.z;
            plcamx = this.transform.position.x;
            plcamy = this.transform.position.y;

            // Loads the next leg once the previous one is done. movecontainer[moveat] needs moveat
            // < movecontainer length; loadAct sets moves to the legs left from moveat on.
            if (moves > 0 && movecomplete == 1) {
                UnityScript.Lang.Array newmove = (UnityScript.Lang.Array)movecontainer[moveat];

                print("Load this next leg: " + newmove[0] + " , " + newmove[1] + " , " + newmove[2] + " , " + newmove[3] + " , " + newmove[4] + " , " + newmove[5] + " ");

                // These direction codes choose the cases in the two switches below.
                plascend = (int)newmove[1];
                plright = (int)newmove[2];
                plturbo = (int)newmove[3];

                if (plascend != 0 || plright != 0) {
                    plxspeed = (float)newmove[4];
                    plyspeed = (float)newmove[5];
                }

                movezmax = (float)newmove[0];
                movexmax = (float)newmove[6];
                moveymax = (float)newmove[7];
                movetimemax = (float)newmove[8];
                movegun = (int)newmove[9];
                // A nonzero custom speed overrides the forward speed for this leg; 0 restores the
                // default Ship01MotionManager.zspeed.
                if ((float)newmove[10] != 0) {
                    print("Loading custom speed of:" + newmove[10]);
                    Ship01MotionManager.custzspeed = (float)newmove[10];
                } else
                    Ship01MotionManager.custzspeed = Ship01MotionManager.zspeed;

                if (movetimemax > 0)
                    print("The move has a time limit of: " + movetimemax + "s");

                // Mark the leg active and clear its counters; the reached flags at 0 let the limit
                // checks run. movetimecounter is not cleared here and relies on being cleared when
                // the previous leg finished.
                movecomplete = 0;
                movezcounter = 0;
                moveframecounter = 0;
                movexreached = 0;
                moveyreached = 0;

                moveat++;
            }

            // Applied every running frame, so the last leg's flag stays in effect between legs.
            if (movegun == 1)
                Shooter.gunActive = 1;
            else
                Shooter.gunActive = 0;

            // Case 9 moves down. A y limit of 0 means no limit, so the object keeps descending
            // until the leg ends; a nonzero limit is approached with slowdown and then snapped
            // onto.
            switch (plascend) {
                case 9:
                    taryspeed = (-plyspeed);
                    if (moveymax != 0 && moveyreached == 0) {
                        // At or past the limit: clamp to it, stop, and set plascend to 0 so the
                        // rest of this leg takes case 0.
                        if (this.transform.position.y <= moveymax) {
                            print("Move -Y Reached (" + this.transform.position.y + "<=" + moveymax + ") " + moveframecounter + " frames (" + movetimecounter + " seconds)");

                            if (this.transform.position.y < moveymax) {
                                print("Move -Y OVER Reached FIX THAT SHIT");
                                SetPositionY(this.transform, moveymax);
                                taryspeed = 0;
                                zdep = 0;
                            }
                            plascend = 0;
                            taryspeed = 0;
                            moveyreached = 1;
                        } else {
                            // We are not at limit yet, so keep metering the speed, should we hit ground with minor refines
                            zdep = 0;
                            // Easing bands above the limit: within 6 units the factor is 0.25,
                            // within 2 it is 0.125, and within 0.3 the object is snapped onto the
                            // limit; later checks override earlier ones, so the tightest band
                            // wins.
                            if (this.transform.position.y <= (moveymax + 6))
                                zdep = 0.25f;
                            if (this.transform.position.y <= (moveymax + 2))
                                zdep = 0.125f;
                            if (this.transform.position.y <= (moveymax + 0.3f)) {
                                // Save us from the float fail, manual move
                                zdep = 0;
                                SetPositionY(this.transform, moveymax);
                                taryspeed = 0;
                            }
                            if (this.transform.position.y < moveymax) {
                                SetPositionY(this.transform, moveymax);
                                taryspeed = 0;
                                zdep = 0;
                            }

                            // Meter that speed
                            if (zdep > 0) {
                                // Example at 60 fps (dt = 1/60) with plyspeed 0.2 inside the
                                // 6-unit band: zdep becomes 1/60 × 0.25 × 60 = 0.25, so taryspeed
                                // is -0.05, and the displacement step moves the object -0.05 × 60
                                // × 1/60 = -0.05 units this frame.
                                zdep = (dt * (zdep * 60));
                                taryspeed = taryspeed * zdep;
                            }

                        }
                    }
                    break;
                // Case 1 mirrors case 9 upward, with the bands measured below the limit.
                case 1:
                    taryspeed = plyspeed;
                    if (moveymax != 0 && moveyreached == 0) {
                        if (this.transform.position.y >= moveymax) {
                            print("Move +Y Reached (" + this.transform.position.y + ">=" + moveymax + ") " + moveframecounter + " frames (" + movetimecounter + " seconds)");

                            if (this.transform.position.y > moveymax) {
                                print("Move +Y OVER Reached FIX THAT SHIT");
                                SetPositionY(this.transform, moveymax);
                                taryspeed = 0;
                                zdep = 0;
                            }
                            plascend = 0;
                            taryspeed = 0;
                            moveyreached = 1;
                        } else {
                            // We are not at limit yet, so keep metering the speed, should we hit ground with minor refines
                            if (this.transform.position.y >= (moveymax - 6))
                                zdep = 0.25f;
                            if (this.transform.position.y >= (moveymax - 2))
                                zdep = 0.125f;
                            if (this.transform.position.y >= (moveymax - 0.3f)) {
                                // Save us from the float fail, manual move
                                zdep = 0;
                                SetPositionY(this.transform, moveymax);
                                taryspeed = 0;
                            }
                            if (this.transform.position.y > moveymax) {
                                SetPositionY(this.transform, moveymax);
                                taryspeed = 0;
                                zdep = 0;
                            }

                            // Meter that speed
                            if (zdep > 0) {
                                zdep = (dt * (zdep * 60));
                                taryspeed = taryspeed * zdep;
                            }
                        }
                    }
                    break;
                case 0:
                    taryspeed = 0;
                    break;
            }

            // The horizontal cases mirror the vertical ones with tighter bands: factor 0.25 within
            // 2 units, 0.125 within 1, and a snap within 0.3.
            switch (plright) {
                case 9:
                    tarxspeed = (-plxspeed);
                    if (movexmax != 0 && movexreached == 0) {
                        if (this.transform.position.x <= movexmax) {
                            print("Move -X Reached (" + this.transform.position.x + "<=" + movexmax + ") " + moveframecounter + " frames (" + movetimecounter + " seconds)");

                            if (this.transform.position.x < movexmax) {
                                print("Move -X OVER Reached FIX THAT SHIT");
                                SetPositionX(this.transform, movexmax);
                                tarxspeed = 0;
                                xdep = 0;
                            }
                            plright = 0;
                            tarxspeed = 0;
                            movexreached = 1;
                        } else {
                            // We are not at limit yet, so keep metering the speed, should we hit mark with minor refines
                            xdep = 0;
                            if (this.transform.position.x <= (movexmax + 2))
                                xdep = 0.25f;
                            if (this.transform.position.x <= (movexmax + 1))
                                xdep = 0.125f;
                            if (this.transform.position.x <= (movexmax + 0.3f)) {
                                // Save us from the float fail, manual move
                                xdep = 0;
                                SetPositionX(this.transform, movexmax);
                                tarxspeed = 0;
                            }
                            if (this.transform.position.x < movexmax) {
                                SetPositionX(this.transform, movexmax);
                                tarxspeed = 0;
                                xdep = 0;
                            }

                            // Meter that speed
                            if (xdep > 0) {
                                xdep = (dt * (xdep * 60));
                                tarxspeed = tarxspeed * xdep;
                            }

                        }
                    }
                    break;
                case 1:
                    tarxspeed = plxspeed;
                    if (movexmax != 0 && movexreached == 0) {

                        if (this.transform.position.x >= movexmax) {
                            print("Move +X Reached (" + this.transform.position.x + ">=" + movexmax + ") " + moveframecounter + " frames (" + movetimecounter + " seconds)");

                            if (this.transform.position.x > movexmax) {
                                SetPositionX(this.transform, movexmax);

                                print("Move +X OVER Reached FIX THAT SHIT");
                                tarxspeed = 0;
                                xdep = 0;
                            }
                            plright = 0;
                            tarxspeed = 0;
                            movexreached = 1;
                        } else {
                            // We are not at limit yet, so keep metering the speed
                            if (this.transform.position.x >= (movexmax - 2))
                                xdep = 0.25f;
                            if (this.transform.position.x >= (movexmax - 1))
                                xdep = 0.125f;
                            if (this.transform.position.x >= (movexmax - 0.3f)) {
                                // Save us from the float fail, manual move
                                xdep = 0;
                                SetPositionX(this.transform, movexmax);
                                tarxspeed = 0;
                            }
                            if (this.transform.position.x > movexmax) {
                                SetPositionX(this.transform, movexmax);
                                tarxspeed = 0;
                                xdep = 0;
                            }

                            // Meter that speed
                            if (xdep > 0) {
                                xdep = (dt * (xdep * 60));
                                tarxspeed = tarxspeed * xdep;
                            }
                        }
                    }
                    break;
                case 0:
                    tarxspeed = 0;
                    break;
            }

            // Publish the eased speeds before they become this frame's displacement.
            plactxspeed = tarxspeed;
            plactyspeed = taryspeed;

            // Speeds are per frame at 60 fps; times 60 gives units per second, and times dt gives
            // this frame's step. Example: plzspeed 2 at dt 0.02 moves 2 × 60 × 0.02 = 2.4 units.
            ztimedisplace = (plzspeed * 60);
            xtimedisplace = (plactxspeed * 60);
            ytimedisplace = (plactyspeed * 60);

            float zpd = (dt * ztimedisplace);
            float xpd = (dt * xtimedisplace);
            float ypd = (dt * ytimedisplace);

            // Translate moves along the object's local axes by default, while the limit checks use
            // world position.
            this.transform.Translate(xpd, ypd, zpd);

            if (moves > 0 && movecomplete == 0) {
                float checkodd = 0;

                // Distance moved on z this frame, from the pre-move snapshot; because absolute
                // values are compared, it equals the true step only when both z values have the
                // same sign.
                checkodd = Mathf.Abs(Mathf.Abs(plcamz) - Mathf.Abs(this.transform.position.z));

                // Hack up check that the z value for some reason reports zero which fucks up the system
                if (checkodd > 2500) {
                    print("Crazy shit, system thinks cam at zero");
                    // A frame whose jump exceeds 2500 units adds nothing to movezcounter.
                    checkodd = 0;
                }

                moveframecounter = moveframecounter + 1;

                movezcounter = movezcounter + checkodd;

                movetimecounter = movetimecounter + dt;

                moveactualtimecounter = moveactualtimecounter + dt;

                if (movetimemax == 0) {
                    // Without a time limit the leg ends once z reaches movezmax and is snapped
                    // exactly onto it, so it only ends if z climbs to movezmax.
                    if (this.transform.position.z >= movezmax) {
                        // Save us from fail

                        SetPositionZ(this.transform, movezmax);
                        movecomplete = 1;
                    }
                }
                if (movetimemax != 0) {
                    // With a time limit, z is ignored and the leg ends once the summed dt reaches
                    // it. Example: a 5 s limit at 50 fps ends after 250 frames.
                    if (movetimecounter >= movetimemax) {
                        movecomplete = 1;
                    }
                }

                // Ending a leg clears directions, speeds and timers and restores the default
                // forward speed; movecomplete stays 1, so the next running frame loads the leg at
                // moveat if any remain.
                if (movecomplete == 1) {
                    print("Finished the leg #" + moves + ", took " + moveframecounter + " frames (" + movetimecounter + "s, act " + moveactualtimecounter + "s time limit was " + movetimemax + "s)");

                    print(" X " + this.transform.position.x + " Y " + this.transform.position.y + " Z " + this.transform.position.z);

                    moves--;
                    plascend = 0;
                    plright = 0;
                    plturbo = 0;
                    tarxspeed = 0;
                    taryspeed = 0;
                    movexreached = 1;
                    moveyreached = 1;
                    movetimemax = 0;
                    movetimecounter = 0;
                    moveactualtimecounter = 0;
                    Ship01MotionManager.custzspeed = Ship01MotionManager.zspeed;
                }
            }

            // Post-move snapshot left in the statics; the next running frame overwrites it before
            // moving.
            plcamz = this.transform.position.z;
            plcamx = this.transform.position.x;
            plcamy = this.transform.position.y;
        } else if (forceact > -1) {
            // loadAct only acts while levelstate is 0, but forceact is cleared either way.
            print("Force to load act: " + forceact);
            loadAct(forceact);
            forceact = -1;
        }
    }
}
