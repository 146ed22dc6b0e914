// Stand-in for Unity's UI, events and scene manager (namespaces UnityEngine.UI,
// UnityEngine.Events, UnityEngine.SceneManagement): only the members the game's scripts call.
// Graphics hold their colour and text; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase
    {
        internal abstract UnityEventBase CopyWith(Func<object, object> remapTarget);
    }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveListener(UnityAction call) { listeners.Remove(call); }
        public void Invoke() { foreach (var call in listeners.ToList()) call(); }

        // The copy calls the same methods on the remapped targets (a prefab's listeners on its copy).
        internal override UnityEventBase CopyWith(Func<object, object> remapTarget)
        {
            var copy = (UnityEvent)Activator.CreateInstance(GetType());
            foreach (var call in listeners)
            {
                object target = call.Target == null ? null : remapTarget(call.Target);
                copy.listeners.Add(target == call.Target ? call : (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, call.Method));
            }
            return copy;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    using UnityEngine.Events;

    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; }
        public Scene(string name) { this.name = name; }
    }

    // Loads a scene registered with Host at the start of the next frame, as Unity does.
    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static Scene GetActiveScene() { return Host.activeScene; }
        public static void LoadScene(int sceneBuildIndex) { Host.LoadScene(sceneBuildIndex); }
        public static void LoadScene(string sceneName) { Host.LoadScene(Host.SceneIndex(sceneName)); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { Host.LoadScene(sceneBuildIndex); return new AsyncOperation(); }
        internal static void RaiseLoaded(Scene scene) { if (sceneLoaded != null) sceneLoaded(scene, LoadSceneMode.Single); }
        internal static void ClearListeners() { sceneLoaded = null; }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() { return isActiveAndEnabled; }
    }

    // The colour a graphic is drawn with after cross-fades (Unity keeps it apart from color).
    public class CanvasRenderer
    {
        Color current = Color.white;
        public Color GetColor() { return current; }
        public void SetColor(Color color) { current = color; }
    }

    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public CanvasRenderer canvasRenderer { get; } = new CanvasRenderer();

        /// <summary>
        /// ignoreTimeScale is ignored here and the fade always advances by Time.deltaTime, whereas
        /// Unity uses unscaled time when it is true. StopAllCoroutines also stops every coroutine
        /// on the graphic, whereas Unity stops only its running colour tween.
        /// </summary>
        public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
        {
            Color from = canvasRenderer.GetColor();
            if (!useAlpha) targetColor.a = from.a;
            StopAllCoroutines();
            if (duration <= 0f || !gameObject.activeInHierarchy) { canvasRenderer.SetColor(targetColor); return; }
            StartCoroutine(Fade(from, targetColor, duration));
        }

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            Color target = canvasRenderer.GetColor();
            target.a = alpha;
            CrossFadeColor(target, duration, ignoreTimeScale, true);
        }

        IEnumerator Fade(Color from, Color to, float duration)
        {
            for (float t = 0f; t < duration; t += Time.deltaTime)
            {
                canvasRenderer.SetColor(Color.Lerp(from, to, t / duration));
                yield return null;
            }
            canvasRenderer.SetColor(to);
        }
    }

    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
    }

    public class Text : MaskableGraphic
    {
        public string text = "";
        public int fontSize = 14;
    }

    public struct ColorBlock
    {
        public Color normalColor, highlightedColor, pressedColor, disabledColor;
        public float colorMultiplier, fadeDuration;
        public static ColorBlock defaultColorBlock
        {
            get
            {
                return new ColorBlock
                {
                    normalColor = Color.white, highlightedColor = new Color(0.96f, 0.96f, 0.96f), pressedColor = new Color(0.78f, 0.78f, 0.78f),
                    disabledColor = new Color(0.78f, 0.78f, 0.78f, 0.5f),
                    colorMultiplier = 1f, fadeDuration = 0.1f
                };
            }
        }
    }

    // Changes of state (pressed, released, made non-interactable) call DoStateTransition.
    public class Selectable : UIBehaviour
    {
        public enum Transition { None, ColorTint, SpriteSwap, Animation }
        protected enum SelectionState { Normal, Highlighted, Pressed, Disabled }

        public Transition transition = Transition.ColorTint;
        public ColorBlock colors = ColorBlock.defaultColorBlock;
        public Graphic targetGraphic;
        [SerializeField] bool m_Interactable = true;
        bool pressed;

        public bool interactable
        {
            get { return m_Interactable; }
            set { m_Interactable = value; UpdateState(true); }
        }

        /// <summary>
        /// Unlike Unity, no state here is ever Highlighted, because there are no pointer enter or
        /// exit events, so highlightedColor is never used.
        /// </summary>
        SelectionState currentState { get { return !m_Interactable ? SelectionState.Disabled : pressed ? SelectionState.Pressed : SelectionState.Normal; } }
        void UpdateState(bool instant) { DoStateTransition(currentState, instant); }

        protected virtual void OnEnable() { UpdateState(true); }
        public virtual void OnPointerDown() { pressed = true; UpdateState(false); }
        public virtual void OnPointerUp() { pressed = false; UpdateState(false); }

        protected virtual void DoStateTransition(SelectionState state, bool instant)
        {
            // SpriteSwap and Animation do nothing in this stub; Unity swaps the target image's
            // sprite or sets animator triggers for them.
            if (transition != Transition.ColorTint || targetGraphic == null) return;
            Color tint = state == SelectionState.Disabled ? colors.disabledColor : state == SelectionState.Pressed ? colors.pressedColor : colors.normalColor;
            targetGraphic.CrossFadeColor(tint * colors.colorMultiplier, instant ? 0f : colors.fadeDuration, true, true);
        }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        // A click as the player makes it: press, release, then the listeners if interactable.
        public void Click()
        {
            // Unity's Button has no Click method; there a click comes from the event system
            // through OnPointerClick.
            if (!IsActive() || !interactable) return;
            OnPointerDown();
            OnPointerUp();
            onClick.Invoke();
        }
    }

    public class Scrollbar : Selectable
    {
        public float value;
        public float size = 0.2f;
    }

    public class ScrollRect : UIBehaviour
    {
        public float verticalNormalizedPosition = 1f;
        public Scrollbar verticalScrollbar;
    }

    public class VerticalLayoutGroup : UIBehaviour { }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }

    // A mesh held as a flat list of triangle vertices.
    public class VertexHelper
    {
        readonly List<UIVertex> stream = new List<UIVertex>();
        public void Clear() { stream.Clear(); }
        public void GetUIVertexStream(List<UIVertex> output) { output.Clear(); output.AddRange(stream); }
        public void AddUIVertexTriangleStream(List<UIVertex> verts) { stream.AddRange(verts); }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }
}
