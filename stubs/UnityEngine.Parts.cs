// Stand-in for the Unity engine (UnityEngine): vectors, text, renderers, meshes and animations,
// holding their values; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public static Quaternion identity => new Quaternion { w = 1 };
    }

    public class TextMesh : Component
    {
        public string text { get; set; }
    }

    public class Material : Object
    {
    }

    public class Renderer : Component
    {
        /// <summary>
        /// Returns the stored material; Unity's getter gives an instance copied from the shared
        /// material.
        /// </summary>
        public Material material { get; set; }
        public bool enabled { get; set; } = true;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Mesh : Object
    {
        /// <summary>
        /// The getter hands back the stored array, so edits to its elements change the mesh;
        /// Unity's uv returns a copy.
        /// </summary>
        public Vector2[] uv { get; set; } = new Vector2[0];
    }

    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; } = new Mesh();

        /// <summary>Each clone gets its own mesh.</summary>
        internal override Component CloneFor()
        {
            MeshFilter clone = (MeshFilter)base.CloneFor();
            clone.mesh = new Mesh { uv = (Vector2[])mesh.uv.Clone() };
            return clone;
        }
    }

    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    public class AnimationState
    {
        public AnimationClip clip { get; internal set; }
    }

    public class Animation : Component
    {
        private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        private string playing;
        private double startedAt;

        /// <summary>The default clip; Play does not change it.</summary>
        public AnimationClip clip { get; set; }

        public AnimationState this[string name] => states.TryGetValue(name, out AnimationState state) ? state : null;

        public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { clip = clip };

        public bool Play(string animation)
        {
            if (!states.ContainsKey(animation)) return false;
            playing = animation;
            startedAt = Engine.now;
            return true;
        }

        /// <summary>
        /// Playing ends once the clip length has passed; looping wrap modes, which keep Unity
        /// playing, are not modelled.
        /// </summary>
        public bool IsPlaying(string name) => playing == name && Engine.now < startedAt + states[name].clip.length;

        internal override Component CloneFor()
        {
            Animation clone = (Animation)base.CloneFor();
            clone.states = new Dictionary<string, AnimationState>(states);
            return clone;
        }
    }
}
