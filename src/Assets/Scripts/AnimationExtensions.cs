/*
 * Extension helpers that drive a legacy Animation clip by writing its AnimationState
 * normalizedTime and speed directly instead of letting it run on its own. The simple helpers put a
 * clip at its start or end and either hold it there with speed 0 or play it forwards or backwards.
 * The coroutines move normalizedTime by a fraction of a frame count on each rendered frame, call
 * Sample so the pose updates at once, and wrap or clamp the time into 0..1. Play, PlayP and
 * PlayContinue share static per-player speed, remaining-frame and stop-flag fields, so
 * PlayContinue can halt a running Play or PlayP for the same player number and resume from a given
 * time. PlayTimescale and Reverse step by unscaled real time instead of frames.
 */
using UnityEngine;
using System.Collections;

internal static class AnimationExtensions
{
    /// <summary>
    /// Waits wait seconds of scaled game time, then rewinds the named clip to its first frame and
    /// plays it forward at normal speed.
    /// </summary>
    public static System.Collections.IEnumerator PlayFromStartWithWait(this Animation animation, string clipName, float wait)
    {
        yield return new WaitForSeconds(wait);
        animation[clipName].normalizedTime = 0;
        animation[clipName].speed = 1;
        animation.Play(clipName);
    }

    /// <summary>
    /// Waits like PlayFromStartWithWait, then starts a hair before the end (0.99999) with speed -1,
    /// so the clip runs backwards to its start.
    /// </summary>
    public static System.Collections.IEnumerator PlayFromEndWithWait(this Animation animation, string clipName, float wait)
    {
        yield return new WaitForSeconds(wait);
        animation[clipName].normalizedTime = 0.99999f;
        animation[clipName].speed = -1;
        animation.Play(clipName);
    }

    public static void PlayFromStart(this Animation animation, string clipName)
    {
        animation[clipName].normalizedTime = 0f;
        animation[clipName].speed = 1f;
        animation.Play(clipName);
    }

    /// <summary>
    /// Speed 0 with Play makes the state active but frozen, so the clip shows its first frame and
    /// stays there until something else moves it.
    /// </summary>
    public static void SetOnStart(this Animation animation, string clipName)
    {
        animation[clipName].normalizedTime = 0f;
        animation[clipName].speed = 0f;
        animation.Play(clipName);
    }

    /// <summary>
    /// Same hold as SetOnStart, but frozen at 0.999 of the clip, just short of its last frame.
    /// </summary>
    public static void SetOnEnd(this Animation animation, string clipName)
    {
        animation[clipName].normalizedTime = 0.999f;
        animation[clipName].speed = 0f;
        animation.Play(clipName);
    }

    public static void PlayFromEnd(this Animation animation, string clipName)
    {
        animation[clipName].normalizedTime = 0.99999f;
        animation[clipName].speed = -1;
        animation.Play(clipName);
    }

    /// <summary>
    /// Same start point as PlayFromEnd, but runs backwards at five times normal speed.
    /// </summary>
    public static void PlayFromEndWithSpeed(this Animation animation, string clipName)
    {
        animation[clipName].normalizedTime = 0.99999f;
        animation[clipName].speed = -5;
        animation.Play(clipName);
    }

    /// <summary>
    /// Single jump: shifts the clip by numberOfFrames/frameCount of its length and wraps once into
    /// 0..1, without calling Sample; the coroutine then ends after one yielded frame. Example: time
    /// 0.9, numberOfFrames 2, frameCount 10 gives 1.1, wrapped to 0.1; with numberOfFrames -2 it
    /// gives 0.7.
    /// </summary>
    public static System.Collections.IEnumerator PlayFrame(this Animation animation, string clipName, float numberOfFrames, float frameCount)
    {
        AnimationState _currState = animation[clipName];
        // The sign moves into step and numberOfFrames becomes its magnitude, so the product in the
        // shift keeps the original direction.
        int step = 1;
        if (numberOfFrames < 0)
        {
            step = -1;
            numberOfFrames = -numberOfFrames;
        }
        // A frameCount of 0 ends the coroutine with the clip untouched, so the division below
        // never runs on zero.
        if (frameCount == 0 || step == 0)
        {
            yield break;
        }
        _currState.normalizedTime += numberOfFrames / frameCount * step;
        // Only one correction of plus or minus 1 is made, so the result lands in 0..1 only when
        // the shift is at most one whole clip.
        if (_currState.normalizedTime > 1)
        {
            _currState.normalizedTime = _currState.normalizedTime - 1;
        }
        else if (_currState.normalizedTime < 0)
        {
            _currState.normalizedTime = 1f + _currState.normalizedTime;
        }

        yield return null;
    }

    /// <summary>
    /// Same jump as the plain PlayFrame, but each wrap also moves kartica.MyCurrentCardNum.
    /// Example: 0.95 plus 0.1 is 1.05, wrapped to 0.05, and the card number drops by 5. Going back
    /// past 0 raises it by 5.
    /// </summary>
    public static System.Collections.IEnumerator PlayFrame(this Animation animation, string clipName, float numberOfFrames, float frameCount, ShopKartica kartica)
    {
        AnimationState _currState = animation[clipName];
        int step = 1;
        if (numberOfFrames < 0)
        {
            step = -1;
            numberOfFrames = -numberOfFrames;
        }
        if (frameCount == 0 || step == 0)
        {
            yield break;
        }
        _currState.normalizedTime += numberOfFrames / frameCount * step;
        if (_currState.normalizedTime > 1)
        {
            _currState.normalizedTime = _currState.normalizedTime - 1;
            kartica.MyCurrentCardNum -= 5;
        }
        else if (_currState.normalizedTime < 0)
        {
            _currState.normalizedTime = 1f + _currState.normalizedTime;
            kartica.MyCurrentCardNum += 5;
        }

        yield return null;
    }

    /// <summary>
    /// LoadKartica version of the card-tracking PlayFrame: identical, except each wrap moves
    /// MyCurrentCardNum by 4 instead of 5.
    /// </summary>
    public static System.Collections.IEnumerator PlayFrame(this Animation animation, string clipName, float numberOfFrames, float frameCount, LoadKartica kartica)
    {
        AnimationState _currState = animation[clipName];
        int step = 1;
        if (numberOfFrames < 0)
        {
            step = -1;
            numberOfFrames = -numberOfFrames;
        }
        if (frameCount == 0 || step == 0)
        {
            yield break;
        }
        _currState.normalizedTime += numberOfFrames / frameCount * step;
        if (_currState.normalizedTime > 1)
        {
            _currState.normalizedTime = _currState.normalizedTime - 1;
            kartica.MyCurrentCardNum -= 4;
        }
        else if (_currState.normalizedTime < 0)
        {
            _currState.normalizedTime = 1f + _currState.normalizedTime;
            kartica.MyCurrentCardNum += 4;
        }

        yield return null;
    }

    /// <summary>
    /// Eased run over numberOfFrames. The per-frame step funCounter starts at 0.03 and grows by
    /// 0.03 each frame while counter is at most half the target, then shrinks by 0.03. Counter sums
    /// the step sizes. Example with numberOfFrames 0.2: steps 0.06 and 0.09 take counter to 0.15,
    /// which is past the half of 0.1, so the next step is 0.06 and counter reaches 0.21, ending the
    /// loop.
    /// </summary>
    public static System.Collections.IEnumerator Play(this Animation animation, string clipName, float numberOfFrames, float frameCount, bool player = false)
    {

        AnimationState _currState = animation[clipName];
        float counter = 0;
        int step = 1;
        if (numberOfFrames < 0)
        {
            step = -1;
            numberOfFrames = -numberOfFrames;
        }

        float funCounter = 0.03f;

        while (counter < numberOfFrames)
        {

            if (counter <= numberOfFrames / 2f)
            {
                funCounter += 0.03f;
            }
            else
            {
                funCounter -= 0.03f;
            }

            _currState.normalizedTime += funCounter / frameCount * step;
            if (_currState.normalizedTime > 1)
            {
                _currState.normalizedTime = _currState.normalizedTime - 1;
            }
            else if (_currState.normalizedTime < 0)
            {
                _currState.normalizedTime = 1f + _currState.normalizedTime;
            }

            // Sample applies the pose at the new time immediately, and WaitForEndOfFrame spaces
            // the steps one per rendered frame.
            animation.Sample();
            yield return new WaitForEndOfFrame();
            counter += Mathf.Abs(funCounter);
        }

        yield return null;
    }

    /// <summary>
    /// State shared by every caller of Play, PlayP and PlayContinue, one slot per player number 1
    /// to 4. totalFramesPlay is the divisor for the per-player speed, animSpeedN scales each step
    /// and the counter, leftFramesN counts frames still to go, and brakerN is a stop request
    /// checked by the running loop. Since these are static, only one run per player number is
    /// tracked at a time.
    /// </summary>
    public static float totalFramesPlay = 250;
    public static float animSpeed1 = 1;
    public static float animSpeed2 = 1;
    public static float animSpeed3 = 1;
    public static float animSpeed4 = 1;
    public static int generalSpeed = 1;
    public static float leftFrames1;
    public static float leftFrames2;
    public static float leftFrames3;
    public static float leftFrames4;
    public static bool braker1 = false;
    public static bool braker2 = false;
    public static bool braker3 = false;
    public static bool braker4 = false;

    /// <summary>
    /// Moves the clip numberOfFrames frames over about 250 rendered frames whatever the distance.
    /// animSpeed is |numberOfFrames|/250, each step moves animSpeed frames and counter grows by
    /// animSpeed, so the loop runs about 250 times. Example: numberOfFrames 500 and frameCount 1000
    /// give animSpeed 2, so each step adds 0.002 and 250 steps add 0.5. With speedUp the steps near
    /// both ends are scaled below 1 while counter still grows in full steps, so the total movement
    /// comes out shorter.
    /// </summary>
    public static System.Collections.IEnumerator Play(this Animation animation, string clipName, float numberOfFrames, float frameCount, bool speedUp, bool doubleSpeed, System.Action<bool> onComplete, int player)
    {

        // Reset on every call; PlayP uses this value without setting it.
        totalFramesPlay = 250;

        AnimationState _currState = animation[clipName];

        // The magnitude is used so the speed is positive; direction comes from step further down.
        float numFram = Mathf.Abs(numberOfFrames);

        if (player == 1)
        {
            animSpeed1 = numFram / totalFramesPlay;
            braker1 = false;
        }
        if (player == 2)
        {
            animSpeed2 = numFram / totalFramesPlay;
            braker2 = false;
        }
        if (player == 3)
        {
            animSpeed3 = numFram / totalFramesPlay;
            braker3 = false;
        }
        if (player == 4)
        {
            animSpeed4 = numFram / totalFramesPlay;
            braker4 = false;
        }

        float counter = 0;
        float frames = 1.0f;
        int step = 1;

        // Only a Loop wrap mode wraps past an end. Any other mode clamps at 0 or 1 and stops the
        // run there.
        bool loop = (_currState.wrapMode == WrapMode.Loop) ? true : false;

        if (player == 1)
        {
            // Stored with its sign, before the sign is removed below, and then lowered by
            // animSpeed after every step.
            leftFrames1 = numberOfFrames;
        }
        if (player == 2)
        {
            leftFrames2 = numberOfFrames;
        }
        if (player == 3)
        {
            leftFrames3 = numberOfFrames;
        }
        if (player == 4)
        {
            leftFrames4 = numberOfFrames;
        }

        // If nothing is playing, the clip starts at speed 0 so its state is active but still. This
        // coroutine is then the only thing advancing it. If another clip is already playing, no
        // Play call is made.
        if (!animation.isPlaying)
        {
            animation[clipName].speed = 0.0f;

            animation.Play(clipName);
        }

        if (numberOfFrames < 0)
        {
            step = -1;
            numberOfFrames = -numberOfFrames;
        }


        while (counter < numberOfFrames)
        {

            // Stop flags are read at the top of every iteration, so a flag raised by PlayContinue
            // ends this loop on its next frame. They were cleared at the start so an old request
            // cannot stop a new run.
            if (braker1 == true && player == 1)
            {
                break;
            }
            if (braker2 == true && player == 2)
            {
                break;
            }
            if (braker3 == true && player == 3)
            {
                break;
            }
            if (braker4 == true && player == 4)
            {
                break;
            }

            // Ramp-up by counter: 0.5 below 5, 0.75 below 10, 0.9 below 20, then 1.
            if (speedUp)
            {
                if (counter < 5)
                {
                    frames = 0.5f;
                }
                else if (counter < 10)
                {
                    frames = 0.75f;
                }
                else if (counter < 20)
                {
                    frames = 0.9f;
                }
                else
                {
                    frames = 1f;
                }

                // Within 8, 18 or 34 of the end, the ramp-up is overridden with 0.3, 0.6 or 0.8.
                // On short runs this wins from the start: with numberOfFrames 30, counter 0 is
                // already above 30-34, so the first step uses 0.8 instead of 0.5.
                if (counter > numberOfFrames - 8f)
                {
                    frames = 0.3f;
                }
                else if (counter > numberOfFrames - 18f)
                {
                    frames = 0.6f;
                }
                else if (counter > numberOfFrames - 34f)
                {
                    frames = 0.8f;
                }
                else if (counter >= 20)
                {
                    frames = 1f;
                }
            }

            if (player == 1)
            {
                frames = frames * animSpeed1;
            }
            if (player == 2)
            {
                frames = frames * animSpeed2;
            }
            if (player == 3)
            {
                frames = frames * animSpeed3;
            }
            if (player == 4)
            {
                frames = frames * animSpeed4;
            }

            // The base step is scaled by the player's speed and divided by frameCount to turn
            // frames into normalized time.
            _currState.normalizedTime += frames / frameCount * step;

            if (_currState.normalizedTime > 1)
            {
                if (loop)
                {
                    _currState.normalizedTime = _currState.normalizedTime - 1;
                }
                else
                {
                    _currState.normalizedTime = 1;
                    break;
                }
            }
            if (_currState.normalizedTime < 0)
            {
                if (loop)
                {
                    _currState.normalizedTime = 1f + _currState.normalizedTime;
                }
                else
                {
                    _currState.normalizedTime = 0;
                    break;
                }
            }

            // Sample shows the pose right away, because the clip's own speed is 0 and would not
            // move it.
            animation.Sample();
            yield return new WaitForEndOfFrame();

            // The counter advances after the yield, in the same animSpeed units used to size the
            // run.
            if (player == 1)
            {
                counter += animSpeed1;
            }
            if (player == 2)
            {
                counter += animSpeed2;
            }
            if (player == 3)
            {
                counter += animSpeed3;
            }
            if (player == 4)
            {
                counter += animSpeed4;
            }

            if (player == 1)
            {
                leftFrames1 -= animSpeed1;
            }
            if (player == 2)
            {
                leftFrames2 -= animSpeed2;
            }
            if (player == 3)
            {
                leftFrames3 -= animSpeed3;
            }
            if (player == 4)
            {
                leftFrames4 -= animSpeed4;
            }
        }

        if (_currState.normalizedTime > 1)
        {
            _currState.normalizedTime = _currState.normalizedTime - 1;
        }
        if (_currState.normalizedTime < 0)
        {
            _currState.normalizedTime = 1f + _currState.normalizedTime;
        }

        // One more frame passes before onComplete(true). It is reported the same way after a full
        // run, a stop flag or a clamp at a clip end.
        yield return null;

        if (onComplete != null)
        {
            onComplete(true);
        }
    }
    //- - - - - - - - - - - - - -
    public static System.Collections.IEnumerator PlayP(this Animation animation, string clipName, float numberOfFrames, float frameCount, bool speedUp, bool doubleSpeed, System.Action<bool> onComplete, int player)
    {

        // Same stepping as the player-numbered Play, with two differences. totalFramesPlay is not
        // reset, and player 1's speed is not recomputed.
        AnimationState _currState = animation[clipName];

        float numFram = Mathf.Abs(numberOfFrames);

        // For player 1 only the stop flag is cleared, so the run uses whatever animSpeed1 holds
        // from an earlier Play call, or 1 if none has set it.
        if (player == 1)
        {
            braker1 = false;
        }
        if (player == 2)
        {
            animSpeed2 = numFram / totalFramesPlay;
            braker2 = false;
        }
        if (player == 3)
        {
            animSpeed3 = numFram / totalFramesPlay;
            braker3 = false;
        }
        if (player == 4)
        {
            animSpeed4 = numFram / totalFramesPlay;
            braker4 = false;
        }

        float counter = 0;
        float frames = 1.0f;
        int step = 1;

        bool loop = (_currState.wrapMode == WrapMode.Loop) ? true : false;

        if (player == 1)
        {
            leftFrames1 = numberOfFrames;
        }
        if (player == 2)
        {
            leftFrames2 = numberOfFrames;
        }
        if (player == 3)
        {
            leftFrames3 = numberOfFrames;
        }
        if (player == 4)
        {
            leftFrames4 = numberOfFrames;
        }

        if (!animation.isPlaying)
        {
            animation[clipName].speed = 0.0f;

            animation.Play(clipName);
        }

        if (numberOfFrames < 0)
        {
            step = -1;
            numberOfFrames = -numberOfFrames;
        }


        while (counter < numberOfFrames)
        {

            if (braker1 == true && player == 1)
            {
                break;
            }
            if (braker2 == true && player == 2)
            {
                break;
            }
            if (braker3 == true && player == 3)
            {
                break;
            }
            if (braker4 == true && player == 4)
            {
                break;
            }

            if (speedUp)
            {
                if (counter < 5)
                {
                    frames = 0.5f;
                }
                else if (counter < 10)
                {
                    frames = 0.75f;
                }
                else if (counter < 20)
                {
                    frames = 0.9f;
                }
                else
                {
                    frames = 1f;
                }

                if (counter > numberOfFrames - 8f)
                {
                    frames = 0.3f;
                }
                else if (counter > numberOfFrames - 18f)
                {
                    frames = 0.6f;
                }
                else if (counter > numberOfFrames - 34f)
                {
                    frames = 0.8f;
                }
                else if (counter >= 20)
                {
                    frames = 1f;
                }
            }

            if (player == 1)
            {
                frames = frames * animSpeed1;
            }
            if (player == 2)
            {
                frames = frames * animSpeed2;
            }
            if (player == 3)
            {
                frames = frames * animSpeed3;
            }
            if (player == 4)
            {
                frames = frames * animSpeed4;
            }

            _currState.normalizedTime += frames / frameCount * step;

            if (_currState.normalizedTime > 1)
            {
                if (loop)
                {
                    _currState.normalizedTime = _currState.normalizedTime - 1;
                }
                else
                {
                    _currState.normalizedTime = 1;
                    break;
                }
            }
            if (_currState.normalizedTime < 0)
            {
                if (loop)
                {
                    _currState.normalizedTime = 1f + _currState.normalizedTime;
                }
                else
                {
                    _currState.normalizedTime = 0;
                    break;
                }
            }

            animation.Sample();
            yield return new WaitForEndOfFrame();

            if (player == 1)
            {
                counter += animSpeed1;
            }
            if (player == 2)
            {
                counter += animSpeed2;
            }
            if (player == 3)
            {
                counter += animSpeed3;
            }
            if (player == 4)
            {
                counter += animSpeed4;
            }

            if (player == 1)
            {
                leftFrames1 -= animSpeed1;
            }
            if (player == 2)
            {
                leftFrames2 -= animSpeed2;
            }
            if (player == 3)
            {
                leftFrames3 -= animSpeed3;
            }
            if (player == 4)
            {
                leftFrames4 -= animSpeed4;
            }
        }

        if (_currState.normalizedTime > 1)
        {
            _currState.normalizedTime = _currState.normalizedTime - 1;
        }
        if (_currState.normalizedTime < 0)
        {
            _currState.normalizedTime = 1f + _currState.normalizedTime;
        }

        yield return null;

        if (onComplete != null)
        {
            onComplete(true);
        }
    }

    /// <summary>
    /// Raises the player's stop flag first, so any Play or PlayP for that player breaks out on its
    /// next frame. It then restarts the clip at frame somTime and steps numberOfFrames more with
    /// the speed left in animSpeedN. Its own loop does not check the flag, and it clears the flag
    /// after onComplete. Example: somTime 50 and frameCount 200 start the clip at 0.25.
    /// </summary>
    public static System.Collections.IEnumerator PlayContinue(this Animation animation, string clipName, float somTime, float numberOfFrames, float frameCount, bool speedUp, bool doubleSpeed, System.Action<bool> onComplete, int player)
    {

        if (player == 1)
        {
            braker1 = true;
        }
        if (player == 2)
        {
            braker2 = true;
        }
        if (player == 3)
        {
            braker3 = true;
        }
        if (player == 4)
        {
            braker4 = true;
        }

        AnimationState _currState = animation[clipName];

        if (animation.IsPlaying(clipName))
        {
            animation.Play(clipName);
        }

        float counter = 0;
        float frames = 1.0f;
        int step = 1;

        bool loop = (_currState.wrapMode == WrapMode.Loop) ? true : false;

        if (player == 1)
        {
            leftFrames1 = numberOfFrames;
        }
        if (player == 2)
        {
            leftFrames2 = numberOfFrames;
        }
        if (player == 3)
        {
            leftFrames3 = numberOfFrames;
        }
        if (player == 4)
        {
            leftFrames4 = numberOfFrames;
        }

        // The start time is written both before and after Play, so the clip sits at
        // somTime/frameCount whatever Play does to the state.
        _currState.normalizedTime = somTime / frameCount;

        // Speed 0 keeps the clip from moving on its own, so only the stepping below changes its
        // time.
        animation[clipName].speed = 0.0f;

        animation.Play(clipName);

        _currState.normalizedTime = somTime / frameCount;

        if (numberOfFrames < 0)
        {
            step = -1;
            numberOfFrames = -numberOfFrames;
        }

        while (counter < numberOfFrames)
        {

            if (speedUp)
            {
                if (counter < 5)
                {
                    frames = 0.5f;
                }
                else if (counter < 10)
                {
                    frames = 0.75f;
                }
                else if (counter < 20)
                {
                    frames = 0.9f;
                }
                else
                {
                    frames = 1f;
                }

                if (counter > numberOfFrames - 8f)
                {
                    frames = 0.3f;
                }
                else if (counter > numberOfFrames - 18f)
                {
                    frames = 0.6f;
                }
                else if (counter > numberOfFrames - 34f)
                {
                    frames = 0.8f;
                }
                else if (counter >= 20)
                {
                    frames = 1f;
                }
            }

            if (player == 1)
            {
                frames = frames * animSpeed1;
            }
            if (player == 2)
            {
                frames = frames * animSpeed2;
            }
            if (player == 3)
            {
                frames = frames * animSpeed3;
            }
            if (player == 4)
            {
                frames = frames * animSpeed4;
            }

            _currState.normalizedTime += frames / frameCount * step;

            if (_currState.normalizedTime > 1)
            {
                if (loop)
                {
                    _currState.normalizedTime = _currState.normalizedTime - 1;
                }
                else
                {
                    _currState.normalizedTime = 1;
                    break;
                }
            }
            if (_currState.normalizedTime < 0)
            {
                if (loop)
                {
                    _currState.normalizedTime = 1f + _currState.normalizedTime;
                }
                else
                {
                    _currState.normalizedTime = 0;
                    break;
                }
            }

            animation.Sample();
            yield return new WaitForEndOfFrame();

            if (player == 1)
            {
                counter += animSpeed1;
            }
            if (player == 2)
            {
                counter += animSpeed2;
            }
            if (player == 3)
            {
                counter += animSpeed3;
            }
            if (player == 4)
            {
                counter += animSpeed4;
            }

            if (player == 1)
            {
                leftFrames1 -= animSpeed1;
            }
            if (player == 2)
            {
                leftFrames2 -= animSpeed2;
            }
            if (player == 3)
            {
                leftFrames3 -= animSpeed3;
            }
            if (player == 4)
            {
                leftFrames4 -= animSpeed4;
            }
        }

        if (_currState.normalizedTime > 1)
        {
            _currState.normalizedTime = _currState.normalizedTime - 1;
        }
        if (_currState.normalizedTime < 0)
        {
            _currState.normalizedTime = 1f + _currState.normalizedTime;
        }

        yield return null;

        if (onComplete != null)
        {
            onComplete(true);
        }
        // Cleared only after onComplete, so the stop request stays up for the whole of this run.
        if (player == 1)
        {
            braker1 = false;
        }
        if (player == 2)
        {
            braker2 = false;
        }
        if (player == 3)
        {
            braker3 = false;
        }
        if (player == 4)
        {
            braker4 = false;
        }

    }

    /// <summary>
    /// Steps skipFrames frames per rendered frame, dividing by a fixed 240. It loops while one more
    /// full step still fits, then adds the remainder in one step without sampling it. Example:
    /// numberOfFrames 10, skipFrames 4: steps at counter 0 and 4 reach 8; 8+4 is not below 10, so
    /// the last 2 are added after the loop.
    /// </summary>
    public static System.Collections.IEnumerator Play2(this Animation animation, string clipName, int numberOfFrames, int skipFrames)
    {


        AnimationState _currState = animation[clipName];
        float counter = 0;
        int step = 1;
        if (numberOfFrames < 0)
        {
            step = -1;
            numberOfFrames = -numberOfFrames;
        }
        while (counter + (float)skipFrames < (float)numberOfFrames)
        {
            _currState.normalizedTime += (float)skipFrames / 240f * step;
            if (_currState.normalizedTime > 1)
            {
                _currState.normalizedTime = _currState.normalizedTime - 1;
            }
            if (_currState.normalizedTime < 0)
            {
                _currState.normalizedTime = 1f + _currState.normalizedTime;
            }
            animation.Sample();
            yield return new WaitForEndOfFrame();
            counter += (float)skipFrames;
        }
        _currState.normalizedTime += (numberOfFrames - counter) / 240f * step;
        if (_currState.normalizedTime > 1)
        {
            _currState.normalizedTime = _currState.normalizedTime - 1;
        }
        if (_currState.normalizedTime < 0)
        {
            _currState.normalizedTime = 1f + _currState.normalizedTime;
        }
        yield return null;
    }

    /// <summary>
    /// With useTimeScale false, the clip is driven by Time.realtimeSinceStartup, so Time.timeScale
    /// has no effect. normalizedTime is elapsed real seconds divided by the clip length, sampled
    /// every frame. A non-looping clip ends once the elapsed time reaches its length, followed by
    /// one extra frame and onComplete(true). A looping clip restarts its timer and never finishes.
    /// With useTimeScale true the clip is just played and onComplete is never called.
    /// </summary>
    public static System.Collections.IEnumerator PlayTimescale(this Animation animation, string clipName, bool useTimeScale, System.Action<bool> onComplete)
    {


        if (!useTimeScale)
        {

            AnimationState _currState = animation[clipName];

            bool isPlaying = true;
            float _progressTime = 0F;
            float _timeAtLastFrame = 0F;
            float _timeAtCurrentFrame = 0F;
            float deltaTime = 0F;

            animation.Play(clipName);
            // The timer starts after Play, so the first delta covers only the time up to the first
            // loop pass.
            _timeAtLastFrame = Time.realtimeSinceStartup;

            while (isPlaying)
            {
                _timeAtCurrentFrame = Time.realtimeSinceStartup;
                deltaTime = _timeAtCurrentFrame - _timeAtLastFrame;
                _timeAtLastFrame = _timeAtCurrentFrame;
                _progressTime += deltaTime;
                _currState.normalizedTime = _progressTime / _currState.length;
                animation.Sample();
                if (_progressTime >= _currState.length)
                {
                    if (_currState.wrapMode != WrapMode.Loop)
                    {
                        isPlaying = false;
                    }
                    else
                    {
                        _progressTime = 0.0f;
                    }
                }
                yield return new WaitForEndOfFrame();
            }

            yield return null;

            if (onComplete != null)
            {
                onComplete(true);
            }

        }
        else
        {

            animation.Play(clipName);

        }
    }

    /// <summary>
    /// Mirror of PlayTimescale: normalizedTime runs from 1 down to 0 over the clip length in
    /// unscaled real time. Each frame the component is started, sampled at the computed time and
    /// stopped, so only the sampled pose is shown. With useTimeScale true nothing runs and
    /// onComplete is never called.
    /// </summary>
    public static System.Collections.IEnumerator Reverse(this Animation animation, string clipName, bool useTimeScale, System.Action<bool> onComplete)
    {


        if (!useTimeScale)
        {

            AnimationState _currState = animation[clipName];

            bool isPlaying = true;
            float _progressTime = 0F;
            float _timeAtLastFrame = 0F;
            float _timeAtCurrentFrame = 0F;
            float deltaTime = 0F;

            animation.Play(clipName);
            _timeAtLastFrame = Time.realtimeSinceStartup;

            while (isPlaying)
            {
                _timeAtCurrentFrame = Time.realtimeSinceStartup;
                deltaTime = _timeAtCurrentFrame - _timeAtLastFrame;
                _timeAtLastFrame = _timeAtCurrentFrame;
                _progressTime += deltaTime;
                animation.Play();
                // Example: a 2-second clip 0.5 real seconds in is sampled at 1 - 0.25 = 0.75.
                _currState.normalizedTime = 1 - (_progressTime / _currState.length);
                animation.Sample();
                animation.Stop();

                if (_progressTime >= _currState.length)
                {
                    if (_currState.wrapMode != WrapMode.Loop)
                    {
                        isPlaying = false;
                    }
                    else
                    {
                        _progressTime = 0.0f;
                    }
                }
                yield return new WaitForEndOfFrame();
            }

            yield return null;

            if (onComplete != null)
            {
                onComplete(true);
            }

        }
    }
}
