// Battle units and teams, on stand-in prefabs, with frames run by the engine stand-in and
// the managers pumped by the game's own GameMgr.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Marks the clones of the test prefabs, so a test can reach an actor's or a bullet's object.
public class BattleProbe : MonoBehaviour
{
    public static List<GameObject> s_lMade = new List<GameObject>();

    void Awake() { s_lMade.Add(gameObject); }

    // The live clones of a prefab made since the mark nFrom.
    public static List<GameObject> Made(string strPrefab, int nFrom)
    {
        return s_lMade.Skip(nFrom).Where(go => go != null && go.name == strPrefab + "(Clone)").ToList();
    }
}

// Shared by the battle, bullet/effect and skill-show tests.
static class BattleEnv
{
    public const string Hero = "Assets/Battle/battle_hero.prefab";
    public const string Fx = "Assets/Battle/battle_fx.prefab";          // an Animator: one non-looping 1 s state
    public const string Spark = "Assets/Battle/battle_spark.prefab";    // a ParticleSystem
    public const string Arrow = "Assets/Battle/battle_arrow.prefab";
    public const string Ball = "Assets/Battle/battle_ball.prefab";
    public const string Bolt = "Assets/Battle/battle_bolt.prefab";
    public const string Sprite = "Assets/Battle/battle_sprite.prefab";  // an Actor2D body: its child "role"

    // Writes the resource config and the prefab bundle, forgets earlier actors, and makes sure the
    // game's GameMgr exists, so each frame pumps ActorMgr and SkillShowMgr exactly once.
    public static void Init()
    {
        string strDir = Application.streamingAssetsPath + "/AssetBundle/";
        string strPlain = "{\"components\":[\"BattleProbe\"]}";
        TestEnv.WriteBundle(strDir + "battle_units",
            Hero, "{\"components\":[\"Animator\",\"Anim\",\"BattleProbe\"],\"children\":[{\"name\":\"hit\"}]}",
            Fx, "{\"components\":[\"Animator\",\"BattleProbe\"]}",
            Spark, "{\"components\":[\"ParticleSystem\",\"BattleProbe\"]}",
            Arrow, strPlain, Ball, strPlain, Bolt, strPlain,
            Sprite, "{\"components\":[\"BattleProbe\"],\"children\":[{\"name\":\"role\",\"components\":[\"Animator\",\"SpriteRenderer\"]}]}");
        TestEnv.InitResources(TestEnv.Config(1, TestEnv.Row(0, "battle_units", ResType.Other, string.Join("|", Hero, Fx, Spark, Arrow, Ball, Bolt, Sprite))));
        ActorMgr.Instance.Release();
        Assert.NotNull(GameMgr.Instance);
    }

    public static void Run(int nFrames) { TestEnv.Frames(nFrames, 0.1f); }

    // Runs frames until the condition holds; returns how many it took.
    public static int RunUntil(System.Func<bool> bDone, int nMax = 100)
    {
        for (int i = 1; i <= nMax; ++i)
        {
            Run(1);
            if (bDone())
                return i;
        }
        Assert.Fail("condition not met in " + nMax + " frames");
        return -1;
    }

    public static Actor MakeActor(Team team, float x, float y, bool bHero = false)
    {
        Actor actor = ActorMgr.Instance.CreateActor();
        actor.Create(Hero, 0.5f);
        actor.SetTeamID(team.GetID());
        actor.SetHitPoint(1, "hit");
        actor.SetPos(x, y);
        actor.SetHero(bHero);
        if (bHero)
            team.SetHeroID(actor.GetID());
        else
            team.AddArms(actor.GetID());
        actor.DoIdle();
        return actor;
    }

    // The object of the actor made last.
    public static GameObject LastMade { get { return BattleProbe.s_lMade[BattleProbe.s_lMade.Count - 1]; } }

    public static Team[] TwoTeams()
    {
        Team a = TeamMgr.Instance.CreateTeam(), b = TeamMgr.Instance.CreateTeam();
        a.SetAttackTarget(b.GetID());
        b.SetAttackTarget(a.GetID());
        return new[] { a, b };
    }

    public static void Near(Vector3 vExpected, Vector3 vActual)
    {
        Assert.True((vExpected - vActual).magnitude < 1e-3f, "expected " + vExpected + ", got " + vActual);
    }
}

public class BattleTests
{
    public BattleTests() { BattleEnv.Init(); }

    [Fact]
    public void NearAttackerWalksToTheNearestLivingEnemyAndSwingsOnItsRate()
    {
        Team[] t = BattleEnv.TwoTeams();
        Actor near = BattleEnv.MakeActor(t[0], 0, 0);
        near.SetSpeed(2.0f);
        near.SetAttackParam(1.0f, 10.0f, 1.0f, 0.8f, 0.4f, 2.0f);
        Actor corpse = BattleEnv.MakeActor(t[1], 2.0f, 0);
        corpse.DoDead();
        Actor first = BattleEnv.MakeActor(t[1], 3.1f, 0);
        Actor second = BattleEnv.MakeActor(t[1], 3.6f, 0);
        near.AddAction(new Action_AttackToPos(new Vector2(6, 0), true));

        float fLastX = 0, fMaxStep = 0;
        BattleEnv.RunUntil(() =>
        {
            fMaxStep = System.Math.Max(fMaxStep, near.GetPos().x - fLastX);
            fLastX = near.GetPos().x;
            return first.GetBeHitCount() > 0;
        });
        Assert.Equal(0.2, fMaxStep, 3);                     // speed 2 in 0.1 s frames
        Assert.InRange(near.GetPos().x, 2.1f, 2.3f);        // stopped within its reach of 1
        Assert.Equal(1, first.GetBeWatchedCount());
        Assert.Equal(0, second.GetBeWatchedCount() + corpse.GetBeWatchedCount());

        BattleEnv.Run(25);                                  // one hit per 1 s swing
        Assert.Equal(3, first.GetBeHitCount());
        Assert.Equal(0, second.GetBeHitCount() + corpse.GetBeHitCount());

        // A sprite body starts its attack clip over on each forced swing.
        Actor2D body = new Actor2D(BattleEnv.Sprite, "role");
        Animator anim = BattleEnv.LastMade.transform.Find("role").GetComponent<Animator>();
        body.Play(AnimType.NearAttack);
        BattleEnv.Run(5);
        body.Play(AnimType.NearAttack, true);
        Assert.Equal(0f, anim.GetCurrentAnimatorStateInfo(0).normalizedTime);
    }

    [Fact]
    public void SearchWeighsWatchersAndHeroesGoForTheEnemyHero()
    {
        Team[] t = BattleEnv.TwoTeams();
        Actor first = BattleEnv.MakeActor(t[1], 3, 0);
        Actor second = BattleEnv.MakeActor(t[1], 4, 0);
        Actor foeHero = BattleEnv.MakeActor(t[1], 9, 0, true);
        Actor watcher = BattleEnv.MakeActor(t[0], 0, -1);
        watcher.SetSpeed(0);
        watcher.DoAttack(first.GetID(), true);
        Actor near = BattleEnv.MakeActor(t[0], 0, 0);
        Actor hero = BattleEnv.MakeActor(t[0], 0, 1, true);
        foreach (Actor a in new[] { near, hero })
        {
            a.SetSpeed(0);
            a.SetAttackParam(1, 10, 1, 0.8f, 0.4f, 10);
            a.DoAttack(6, 0, true);
        }

        BattleEnv.Run(1);
        // 3 away with one watcher scores 5 and loses to 4 away with none.
        Assert.Equal(1, first.GetBeWatchedCount());
        Assert.Equal(1, second.GetBeWatchedCount());
        Assert.Equal(1, foeHero.GetBeWatchedCount());
    }

    [Fact]
    public void FarAttackerHoldsFireWhileTheEnemyMovesThenShootsAtItsPosition()
    {
        Team[] t = BattleEnv.TwoTeams();
        t[1].SetPos(6, 0);
        t[1].SetAttackMoving(true);
        BattleEnv.MakeActor(t[1], 6, 0);
        Actor archer = BattleEnv.MakeActor(t[0], 0, 0);
        archer.SetBullet(BattleEnv.Arrow, 10, 0.2f, (int)BulletType.Beeline);
        archer.AddAction(new Action_AttackToPos(Vector2.zero, false));
        int nMark = BattleProbe.s_lMade.Count;

        BattleEnv.Run(30);
        Assert.Equal(ActorState.AttackToPos, archer.GetActorState());
        Assert.Empty(BattleProbe.Made("battle_arrow", nMark));

        t[1].SetAttackMoving(false);
        GameObject arrow = null;
        BattleEnv.RunUntil(() => (arrow = BattleProbe.Made("battle_arrow", nMark).FirstOrDefault()) != null && !arrow.activeSelf, 30);
        // It lands at the enemy team's position, shifted by up to a unit, and the archer stays put.
        Vector3 v = arrow.transform.position;
        Assert.InRange(v.x, 4.99f, 6.91f);
        Assert.InRange(v.z, -1.01f, 0.91f);
        Assert.Equal(0.0f, v.y);
        BattleEnv.Near(Vector3.zero, archer.Get3DPos());
    }

    [Fact]
    public void QueuedActionsRunInOrderAndTheDeadFadeOutUntilRevived()
    {
        Actor actor = BattleEnv.MakeActor(TeamMgr.Instance.CreateTeam(), 0, 0);
        GameObject go = BattleEnv.LastMade;
        actor.AddAction(new Action_Cheer(0.3f));
        actor.AddAction(new Action_Idle(0.3f));
        actor.AddAction(new Action_MoveTo(new Vector2(1, 0)));
        actor.AddAction(new Action_Dead());

        List<ActorState> l = new List<ActorState>();
        BattleEnv.RunUntil(() => { l.Add(actor.GetActorState()); return !go.activeSelf; }, 60);
        Assert.Equal(new[] { ActorState.Idle, ActorState.Cheer, ActorState.Idle, ActorState.Move, ActorState.Dead },
            l.Where((s, i) => i == 0 || s != l[i - 1]));
        Assert.InRange(l.IndexOf(ActorState.Move) - l.LastIndexOf(ActorState.Cheer) - 1, 3, 4);   // the queued idle's own 0.3 s
        Assert.InRange(l.Count(s => s == ActorState.Dead), 15, 17);    // hidden after the 1.5 s fade-out
        BattleEnv.Near(new Vector3(1, 0, 0), actor.Get3DPos());

        // The dead take no queued action until revived.
        actor.AddAction(new Action_Cheer());
        BattleEnv.Run(10);
        Assert.Equal(ActorState.Dead, actor.GetActorState());
        actor.DoRevive();
        Assert.True(go.activeSelf);
        BattleEnv.RunUntil(() => actor.GetActorState() == ActorState.Cheer, 12);
    }

    [Fact]
    public void SkillAndBeHitEndOnTheirTimersWhileCheerLastsUntilReplaced()
    {
        Team[] t = BattleEnv.TwoTeams();
        Actor actor = BattleEnv.MakeActor(t[0], 0, 0);
        GameObject go = BattleEnv.LastMade;
        Actor foe = BattleEnv.MakeActor(t[1], 4, 0);

        actor.DoSkill(foe.GetID());
        Assert.Equal(ActorState.Skill, actor.GetActorState());
        Assert.Equal(90.0, go.transform.eulerAngles.y, 2);         // faces the foe on +x
        // The skill lasts its animation: 1 s on the stand-in animator.
        Assert.InRange(BattleEnv.RunUntil(() => actor.GetActorState() != ActorState.Skill), 10, 11);
        Assert.Equal(ActorState.Idle, actor.GetActorState());

        actor.DoBeHit();
        Assert.InRange(BattleEnv.RunUntil(() => actor.GetActorState() != ActorState.BeHit), 8, 9);

        actor.DoCheer();
        actor.AddAction(new Action_MoveTo(new Vector2(3, 0)));
        BattleEnv.Run(30);
        Assert.Equal(ActorState.Cheer, actor.GetActorState());
        BattleEnv.Near(Vector3.zero, actor.Get3DPos());
    }

    [Fact]
    public void SkillCastWhileAttackingPausesTheWalkForItsLength()
    {
        Team[] t = BattleEnv.TwoTeams();
        Actor actor = BattleEnv.MakeActor(t[0], 0, 0);
        BattleEnv.MakeActor(t[1], 4, 0);
        actor.DoAttack(0, -5, true);
        BattleEnv.Run(3);
        float fY = actor.GetPos().y;
        Assert.True(fY < 0);

        actor.DoSkill();
        BattleEnv.Run(9);
        Assert.Equal(ActorState.AttackToPos, actor.GetActorState());
        Assert.Equal(fY, actor.GetPos().y);
        BattleEnv.RunUntil(() => actor.GetPos().y < fY, 3);

        // A cast cut short by another order does not hold up the next attack order.
        actor.DoSkill();
        actor.DoCheer();
        actor.DoAttack(0, -5, true);
        fY = actor.GetPos().y;
        BattleEnv.RunUntil(() => actor.GetPos().y < fY, 3);
    }

    [Fact]
    public void AnimEventsReachTheirHandlerAndActorsAreFoundByPositionAndId()
    {
        Team team = TeamMgr.Instance.CreateTeam();
        Actor a = BattleEnv.MakeActor(team, 0, 0);
        GameObject go = BattleEnv.LastMade;
        Actor b = BattleEnv.MakeActor(team, 0.6f, 0);

        List<string> l = new List<string>();
        go.GetComponent<Anim>().Init(a.GetID(), (nIndex, strEvent) => l.Add(nIndex + ":" + strEvent));
        go.SendMessage("C1_Anim_Event", "swing");
        Assert.Equal(new[] { a.GetID() + ":swing" }, l);

        Assert.Same(a, ActorMgr.Instance.GetActorByPos(0.3f, 0));      // both cover it: the first made wins
        Assert.Same(b, ActorMgr.Instance.GetActorByPos(1.0f, 0));
        Assert.Null(ActorMgr.Instance.GetActorByPos(5, 5));
        Assert.Null(ActorMgr.Instance.GetActor(-1));
        Assert.Null(ActorMgr.Instance.GetActor(b.GetID() + 1));
    }
}
