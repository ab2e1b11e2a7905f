// Bullets, effects and buff effects, on the stand-in prefabs of BattleTests.cs, with frames
// run by the engine stand-in (BulletMgr and EffectMgr update as components).
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

public class BulletEffectTests
{
    /// <summary>
    /// Each test starts from a freshly built bundle and empty actor pool, then releases both pools,
    /// so no bullet or effect left by an earlier test can be handed out and upset the Same and
    /// NotSame checks.
    /// </summary>
    public BulletEffectTests()
    {
        BattleEnv.Init();
        BulletMgr.Instance.Release();
        EffectMgr.Instance.Release();
    }

    [Fact]
    public void BeelineBulletFliesAtItsSpeedHitsOnceAndIsHandedOutAgain()
    {
        List<string> lHits = new List<string>();
        // The count taken before creating anything lets Made return only the ball cloned by this
        // test.
        int nMark = BattleProbe.s_lMade.Count;
        Bullet bullet = BulletMgr.Instance.CreateBullet(BattleEnv.Ball);
        bullet.SetBulletType(BulletType.Beeline);
        bullet.SetHitEvent((nID, nParam) => lHits.Add(nID + ":" + nParam), 7, 3);
        // From (0,1,0) to (4,1,0) at speed 10 is 1 unit per 0.1 s frame, so the ball should reach
        // the target on the fourth frame; the hit event arguments 7 and 3 come back as "7:3".
        bullet.Run(new Vector3(0, 1, 0), new Vector3(4, 1, 0), 10);
        GameObject go = BattleProbe.Made("battle_ball", nMark)[0];
        // While the first bullet is still flying, a second request must get a different instance.
        Assert.NotSame(bullet, BulletMgr.Instance.CreateBullet(BattleEnv.Ball));    // in flight

        for (int i = 1; i <= 3; ++i)
        {
            BattleEnv.Run(1);
            BattleEnv.Near(new Vector3(i, 1, 0), go.transform.position);           // 10 per s, 0.1 s frames
        }
        // After three frames it sits at x = 3, one unit short, so no hit has been raised yet.
        Assert.Empty(lHits);
        // Five frames cover the last unit and leave spare frames to show the hit is raised only
        // once.
        BattleEnv.Run(5);
        Assert.Equal(new[] { "7:3" }, lHits);
        BattleEnv.Near(new Vector3(4, 1, 0), go.transform.position);
        Assert.False(go.activeSelf);
        // Once it has landed and been hidden, the manager hands the same bullet out again.
        Assert.Same(bullet, BulletMgr.Instance.CreateBullet(BattleEnv.Ball));
    }

    [Fact]
    public void ParabolaBulletArcsUnderGravityAndLands()
    {
        // Gravity is a static setting, so it is set here and the arc does not depend on what
        // another test left in it.
        CombatParam.Gravity = 9.8f;
        int nHits = 0;
        int nMark = BattleProbe.s_lMade.Count;
        Bullet bullet = BulletMgr.Instance.CreateBullet(BattleEnv.Ball);
        bullet.SetBulletType(BulletType.Parabola);
        bullet.SetHitEvent((nID, nParam) => nHits++, 0, 0);
        bullet.Run(Vector3.zero, new Vector3(10, 0, 0), 10);
        GameObject go = BattleProbe.Made("battle_ball", nMark)[0];

        float fTop = 0;
        BattleEnv.RunUntil(() => { fTop = System.Math.Max(fTop, go.transform.position.y); return nHits > 0; }, 20);
        // 10 units at speed 10 is a 1 s flight; a throw that starts and ends at height 0 over T
        // seconds peaks at g·T²/8 = 9.8/8 ≈ 1.22, and the range allows for sampling only at 0.1 s
        // frames.
        Assert.InRange(fTop, 0.9f, 1.3f);       // a 1 s flight peaks near g/8
        Assert.Equal(10.0, go.transform.position.x, 2);
        Assert.InRange(go.transform.position.y, -0.5f, 0.01f);
        // Three more frames after landing show the hit event is not raised a second time.
        BattleEnv.Run(3);
        Assert.Equal(1, nHits);
    }

    [Fact]
    public void EffectMgrHandsOutFinishedEffectsButNeverLoopingOnes()
    {
        // An empty path gives null instead of an effect.
        Assert.Null(EffectMgr.Instance.CreateEffect(""));

        Effect first = EffectMgr.Instance.CreateEffect(BattleEnv.Fx);
        first.Play();
        Assert.NotSame(first, EffectMgr.Instance.CreateEffect(BattleEnv.Fx));  // still in its 1 s state
        // Eleven 0.1 s frames carry the Fx animator past the end of its 1 s state.
        BattleEnv.Run(11);
        Assert.Same(first, EffectMgr.Instance.CreateEffect(BattleEnv.Fx));
        first.Play();                                                           // restarts its clip
        Assert.True(first.IsPlaying());
        // Having been played again, it counts as busy, so the next request gets a new effect.
        Assert.NotSame(first, EffectMgr.Instance.CreateEffect(BattleEnv.Fx));

        Effect spark = EffectMgr.Instance.CreateEffect(BattleEnv.Spark);
        ParticleSystem ps = spark.GetObj().GetComponent<ParticleSystem>();
        // Stopping the particle system is not enough while it still loops; only once loop is off
        // does the manager reuse it.
        ps.Stop();
        Assert.NotSame(spark, EffectMgr.Instance.CreateEffect(BattleEnv.Spark)); // looping counts as playing
        ParticleSystem.MainModule main = ps.main;
        main.loop = false;
        Assert.Same(spark, EffectMgr.Instance.CreateEffect(BattleEnv.Spark));
    }

    /// <summary>
    /// NoInlining keeps the Effect local inside this method's frame, so once it returns the test
    /// holds only the GameObject and a weak reference, and the collector is free to reclaim the
    /// effect.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static System.WeakReference LooseEffect(out GameObject go)
    {
        Effect e = EffectMgr.Instance.CreateEffect(BattleEnv.Fx, false);
        go = e.GetObj();
        return new System.WeakReference(e);
    }

    /// <summary>
    /// Forces a full collection and waits for finalizers, then reports whether the effect object
    /// has been reclaimed.
    /// </summary>
    static bool Collected(System.WeakReference weak)
    {
        System.GC.Collect();
        System.GC.WaitForPendingFinalizers();
        return !weak.IsAlive;
    }

    [Fact]
    public void NonReusableEffectIsKeptWhilePlayingThenSweptAndDestroyed()
    {
        GameObject go;
        System.WeakReference weak = LooseEffect(out go);
        Effect kept = EffectMgr.Instance.CreateEffect(BattleEnv.Fx, false);
        // Five frames is half of the 1 s clip, so the dropped effect, still playing, must survive
        // a collection.
        BattleEnv.Run(5);
        Assert.False(Collected(weak));
        // After its clip ends it becomes collectable; up to 40 frames are allowed for that.
        BattleEnv.RunUntil(() => Collected(weak), 40);
        BattleEnv.Run(1);
        // Unity's == reports a destroyed object as null, which is why this uses == rather than
        // Assert.Null; the extra frame before it lets the queued destroy take effect.
        Assert.True(go == null);        // the dropped effect's finalizer destroyed its object
        Assert.Null(kept.GetObj());     // the sweep destroys a finished one that is still held

        // Release destroys the waiting ones, a looping one too.
        Effect loop = EffectMgr.Instance.CreateEffect(BattleEnv.Spark, false);
        EffectMgr.Instance.Release();
        Assert.Null(loop.GetObj());
    }

    [Fact]
    public void BuffEffectFollowsItsActorAndIsDestroyedOnRemoval()
    {
        Actor actor = BattleEnv.MakeActor(TeamMgr.Instance.CreateTeam(), 5, 5);
        Transform hit = BattleEnv.LastMade.transform.Find("hit");
        actor.SetHitPoint(0, "hit");
        // The same buff id 5 added twice must still leave a single effect under the hit point.
        actor.AddSustainBuffEffect(5, BattleEnv.Fx, 0);
        actor.AddSustainBuffEffect(5, BattleEnv.Fx, 0);
        Assert.Equal(1, hit.childCount);
        // The actor's 2D position (5,5) becomes world (5,0,5): 2D y maps to world z at height 0.
        BattleEnv.Near(new Vector3(5, 0, 5), hit.GetChild(0).position);     // on the hit point

        actor.SetPos(-2, 1);
        // No frame is run after the move, so the effect follows at once, being a child of the hit
        // point.
        BattleEnv.Near(new Vector3(-2, 0, 1), hit.GetChild(0).position);
        actor.RemoveSustainBuffEffect(5);
        // A frame is run before counting children because Unity carries out Destroy at the end of
        // the frame.
        BattleEnv.Run(1);
        Assert.Equal(0, hit.childCount);
    }

    [Fact]
    public void BuffShowMgrShowsOneEffectAtTheTeamAndRemovesIt()
    {
        Team team = TeamMgr.Instance.CreateTeam();
        team.SetPos(2, 3);
        int nMark = BattleProbe.s_lMade.Count;
        BuffShowMgr.Instance.AddSustainBuff(BattleEnv.Fx, team.GetID());
        // A second add for the same team must not make a second clone, as Assert.Single checks.
        BuffShowMgr.Instance.AddSustainBuff(BattleEnv.Fx, team.GetID());
        GameObject go = Assert.Single(BattleProbe.Made("battle_fx", nMark));
        BattleEnv.Near(new Vector3(2, 0, 3), go.transform.position);
        Assert.True(go.activeSelf);

        BuffShowMgr.Instance.RemoveSustainBuff(team.GetID());
        BattleEnv.Run(1);
        // Removal destroys the effect's object, which shows as null after the frame ends.
        Assert.True(go == null);
    }
}
