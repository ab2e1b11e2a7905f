// Skill presentation, on the stand-in prefabs of BattleTests.cs, with SkillShowMgr pumped by
// the game's own GameMgr each frame.
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using Xunit;

public class SkillShowTests
{
    /// <summary>
    /// The team every NewShow casts from, and its one actor. Tests read that actor's state and
    /// position.
    /// </summary>
    readonly Team m_Sender;
    readonly Actor m_Caster;

    /// <summary>
    /// Runs before each fact. The three managers are released so that shows, bullets and effects
    /// from an earlier fact do not carry over, and gravity is fixed so parabola bolts arc alike
    /// each run.
    /// </summary>
    public SkillShowTests()
    {
        BattleEnv.Init();
        SkillShowMgr.Instance.Release();
        BulletMgr.Instance.Release();
        EffectMgr.Instance.Release();
        CombatParam.Gravity = 9.8f;
        m_Sender = TeamMgr.Instance.CreateTeam();
        m_Caster = BattleEnv.MakeActor(m_Sender, 0, 0, true);
    }

    /// <summary>
    /// Each target team starts at 100 HP with one actor at its position, so hit values read
    /// straight off as HP: -30 leaves 70.
    /// </summary>
    static Team Target(float x, float y)
    {
        Team team = TeamMgr.Instance.CreateTeam();
        team.SetPos(x, y);
        team.SetHP(100);
        BattleEnv.MakeActor(team, x, y, true);
        return team;
    }

    /// <summary>
    /// Every show casts from m_Sender with the send effect on. Bullet, hit and hit area are set
    /// empty, so each fact turns on only the part it checks.
    /// </summary>
    SkillShow NewShow(int nID)
    {
        SkillShow show = SkillShowMgr.Instance.CreateSkillShow(m_Sender.GetID(), nID);
        show.SetSend(BattleEnv.Fx, "");
        show.SetBullet("", 0, 0, 0);
        show.SetHit("", "", 0.1f);
        show.SetHitArea("", "", 0, 0);
        return show;
    }

    [Fact]
    public void BulletShowStaggersItsBulletsChangesTheTargetsHpAndCallsLua()
    {
        LuaState L = TestEnv.Lua();
        L.DoString("show_calls = {} function OnShowHit(nID, nIndex) show_calls[#show_calls + 1] = nID .. ':' .. nIndex end");
        Team near = Target(6, 0), far = Target(0, 6);
        SkillShow show = NewShow(901);
        show.SetBullet(BattleEnv.Bolt, 5, (int)BulletType.Parabola, 0.15f);
        show.SetMoreTimeDelay(0.3f);
        show.SetLuaCall("OnShowHit");
        show.AddTarget(near.GetID());
        // Hits apply per team in the order added. Near loses 30 and then 5, ending at 65. Far
        // takes the zero hit and then 20, ending at 80.
        show.AddHit(near.GetID(), -30);
        show.AddTarget(far.GetID());
        show.AddHit(far.GetID(), 0);                // skipped, the rest still apply
        show.AddHit(far.GetID(), -20);
        show.AddHit(near.GetID(), -5);
        // Made(..., nMark) counts only objects made after this mark, so earlier facts' objects are
        // ignored.
        int nMark = BattleProbe.s_lMade.Count;
        show.Run();

        // One frame is enough for the caster to enter Skill and for the send effect to appear.
        BattleEnv.Run(1);
        Assert.Equal(ActorState.Skill, m_Caster.GetActorState());          // turned to the first team's hero
        GameObject send = Assert.Single(BattleProbe.Made("battle_fx", nMark));
        BattleEnv.Near(Vector3.zero, send.transform.position);             // at the caster

        List<int> lFired = new List<int>();
        float fTop = 0;
        int nFrame = 0;
        // Records the frame at which each new bolt appears and the highest bolt y seen. The loop
        // stops once the manager drops show 901, or after 60 frames.
        BattleEnv.RunUntil(() =>
        {
            List<GameObject> l = BattleProbe.Made("battle_bolt", nMark);
            if (l.Count > lFired.Count)
                lFired.Add(nFrame);
            nFrame++;
            foreach (GameObject go in l)
                fTop = System.Math.Max(fTop, go.transform.position.y);
            return SkillShowMgr.Instance.GetSkillShowByID(901) == null;
        }, 60);
        Assert.Equal(2, lFired.Count);
        Assert.Equal(3, lFired[1] - lFired[0]);     // staggered by the 0.3 s more-time delay
        Assert.True(fTop > 0.5f, "bolts flew flat, top " + fTop);     // the show's bullet type: parabola
        Assert.Equal(65.0f, near.GetHP());
        Assert.Equal(80.0f, far.GetHP());
        // The Lua callback runs once per target index (0 and 1), not once per hit, although four
        // hits were added.
        Assert.Equal("901:0,901:1", L.DoString("return table.concat(show_calls, ',')")[0]);
    }

    [Fact]
    public void CentredHitAreaSendsOneBulletToTheMiddleOfTheTargetTeams()
    {
        // The teams at (2,-1) and (6,3) have their midpoint at (4,1), which is world (4,0,1) since
        // team y maps to world z.
        Team left = Target(2, -1), right = Target(6, 3);
        SkillShow show = NewShow(902);
        // With the send effect cleared, the only battle_fx made is the hit area's.
        show.SetSend("", "");
        show.SetBullet(BattleEnv.Bolt, 10, (int)BulletType.Beeline, 0);
        show.SetHitArea(BattleEnv.Fx, "", (int)HitAreaType.Center, 0.5f);
        // Even with a 0.3 s delay set, the Single assertion below requires exactly one bolt.
        show.SetMoreTimeDelay(0.3f);
        show.AddTarget(left.GetID());
        show.AddHit(left.GetID(), -10);
        show.AddTarget(right.GetID());
        show.AddHit(right.GetID(), -15);
        int nMark = BattleProbe.s_lMade.Count;
        show.Run();

        BattleEnv.RunUntil(() => SkillShowMgr.Instance.GetSkillShowByID(902) == null, 40);
        GameObject bolt = Assert.Single(BattleProbe.Made("battle_bolt", nMark));
        GameObject area = Assert.Single(BattleProbe.Made("battle_fx", nMark));
        BattleEnv.Near(new Vector3(4, 0, 1), bolt.transform.position);
        BattleEnv.Near(new Vector3(4, 0, 1), area.transform.position);
        // Each team still takes its own hit: 100 - 10 = 90 and 100 - 15 = 85.
        Assert.Equal(90.0f, left.GetHP());
        Assert.Equal(85.0f, right.GetHP());
    }

    [Fact]
    public void ShowWithoutTargetsStillAnimatesTheCasterAndEnds()
    {
        // Caster position (1,2) puts the send effect at world (1,0,2).
        m_Caster.SetPos(1, 2);
        SkillShow show = NewShow(903);
        int nMark = BattleProbe.s_lMade.Count;
        show.Run();

        BattleEnv.Run(1);
        Assert.Equal(ActorState.Skill, m_Caster.GetActorState());
        GameObject send = Assert.Single(BattleProbe.Made("battle_fx", nMark));
        BattleEnv.Near(new Vector3(1, 0, 2), send.transform.position);
        // With no targets the show is already at its end after one frame. The manager removes it
        // only on the next frame.
        Assert.True(show.IsEnd());
        BattleEnv.Run(1);
        Assert.Null(SkillShowMgr.Instance.GetSkillShowByID(903));

        // A show whose caster's team is gone ends too.
        SkillShow lost = SkillShowMgr.Instance.CreateSkillShow(-1, 904);
        // Team ID -1 is passed as the caster. Two frames are allowed before the show must be gone.
        lost.SetHitArea("", "", 0, 0);
        lost.Run();
        BattleEnv.Run(2);
        Assert.Null(SkillShowMgr.Instance.GetSkillShowByID(904));
    }
}
