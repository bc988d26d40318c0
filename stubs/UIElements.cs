// Stand-in for Unity's UI Toolkit (UnityEngine.UIElements): a tree of named elements read from UXML.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace UnityEngine.UIElements
{
    public class UIDocument : MonoBehaviour
    {
        VisualElement root;

        // Path of the UXML file, set by the host.
        public string visualTreeAsset;

        public VisualElement rootVisualElement => root ??= Build(XElement.Load(visualTreeAsset));

        static VisualElement Build(XElement element)
        {
            VisualElement built = new VisualElement { name = (string)element.Attribute("name") };
            built.children.AddRange(element.Elements().Select(Build));
            return built;
        }
    }

    public class VisualElement
    {
        public string name;
        public readonly List<VisualElement> children = new();
        public readonly Style style = new();

        // The first element of the tree, this one included, with that name.
        public T Q<T>(string name) where T : VisualElement
        {
            if (this.name == name && this is T found)
            {
                return found;
            }
            return children.Select(child => child.Q<T>(name)).FirstOrDefault(found => found != null);
        }
    }

    public class Style
    {
        public Length width;
    }

    public struct Length
    {
        public float value;

        public static Length Percent(float value) => new Length { value = value };

        public override string ToString() => value + "%";
    }
}
