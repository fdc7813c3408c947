// Stand-in for Unity's UI and scene libraries (UnityEngine.UI, UnityEngine.SceneManagement), not the libraries
// themselves: nothing is drawn; the values are kept, clamped as the real ones are.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        float fill = 1;
        public Color color = Color.white;

        public float fillAmount
        {
            get => fill;
            set => fill = Mathf.Clamp(value, 0, 1);
        }
    }

    public class RawImage : Behaviour
    {
        public Texture texture;
    }

    public class Slider : Behaviour
    {
        float current;
        public float minValue;
        public float maxValue = 1;

        public float value
        {
            get => current;
            set => current = Mathf.Clamp(value, minValue, maxValue);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    // Scenes are the builders that the start program registers in Engine.scenes.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.Load(sceneName);

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var operation = new AsyncOperation { scene = sceneName };
            Engine.loads.Add(operation);
            return operation;
        }
    }
}
