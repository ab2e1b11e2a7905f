// Replacement for the DOTween tweening library, DG.Tweening (not its code): a linear tween of a
// RectTransform's anchored position on one axis (DOAnchorPosX / DOAnchorPosY), with OnComplete and
// SetAutoKill. Tweens are advanced once per frame through UnityEngine.Engine.onFrame. A tween takes
// its start value on its first step; when it reaches the end it calls its OnComplete callback and,
// when auto-kill is on (the default), is dropped; otherwise it stays, completed, at its end value.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tweener
    {
        readonly Func<float> m_getter;
        readonly Action<float> m_setter;
        readonly float m_fEnd;
        readonly float m_fDuration;
        float m_fStart;
        float m_fElapsed = -1.0f;
        bool m_bAutoKill = true;
        TweenCallback m_onComplete;

        internal Tweener(Func<float> getter, Action<float> setter, float fEnd, float fDuration)
        {
            m_getter = getter;
            m_setter = setter;
            m_fEnd = fEnd;
            m_fDuration = fDuration;
            DOTween.Add(this);
        }

        public Tweener SetAutoKill(bool autoKillOnCompletion)
        {
            m_bAutoKill = autoKillOnCompletion;
            return this;
        }

        // A null action clears the callback.
        public Tweener OnComplete(TweenCallback action)
        {
            m_onComplete = action;
            return this;
        }

        // Advances the tween; returns false once it is complete and is to be dropped.
        internal bool Step(float fDelta)
        {
            if (m_fElapsed < 0.0f)
            {
                m_fStart = m_getter();
                m_fElapsed = 0.0f;
            }
            if (m_fElapsed >= m_fDuration)
            {
                return !m_bAutoKill;
            }

            m_fElapsed = Mathf.Min(m_fElapsed + fDelta, m_fDuration);
            float fRatio = m_fDuration > 0.0f ? m_fElapsed / m_fDuration : 1.0f;
            m_setter(m_fStart + (m_fEnd - m_fStart) * fRatio);
            if (m_fElapsed < m_fDuration)
            {
                return true;
            }

            // A callback that throws is logged and the frame goes on.
            try { if (m_onComplete != null) m_onComplete(); }
            catch (Exception e) { Debug.LogException(e); }
            return !m_bAutoKill;
        }
    }

    public static class DOTween
    {
        static readonly List<Tweener> s_lTweens = new List<Tweener>();

        static DOTween()
        {
            Engine.onFrame += Update;
        }

        internal static void Add(Tweener t) { s_lTweens.Add(t); }

        static void Update(float fDelta)
        {
            foreach (Tweener t in s_lTweens.ToArray())
            {
                if (!t.Step(fDelta))
                {
                    s_lTweens.Remove(t);
                }
            }
        }
    }

    public static class ShortcutExtensions46
    {
        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration)
        {
            return new Tweener(() => target.anchoredPosition.x,
                x => target.anchoredPosition = new Vector2(x, target.anchoredPosition.y), endValue, duration);
        }

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration)
        {
            return new Tweener(() => target.anchoredPosition.y,
                y => target.anchoredPosition = new Vector2(target.anchoredPosition.x, y), endValue, duration);
        }
    }
}
