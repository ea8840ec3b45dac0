// Stand-in for XNA 4.0's Effect, BasicEffect and the effect parameter/technique/pass collections: parameter values are kept by name, Apply draws nothing; see README.md.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Graphics
{
    public class Effect : GraphicsResource
    {
        private readonly EffectParameterCollection parameters = new EffectParameterCollection();
        private readonly EffectTechniqueCollection techniques = new EffectTechniqueCollection();

        internal Effect(GraphicsDevice graphicsDevice)
        {
            GraphicsDevice = graphicsDevice;
            CurrentTechnique = techniques.GetOrAdd("Technique1");
        }

        public EffectParameterCollection Parameters
        {
            get { return parameters; }
        }

        public EffectTechniqueCollection Techniques
        {
            get { return techniques; }
        }

        public EffectTechnique CurrentTechnique { get; set; }
    }

    public sealed class EffectParameter
    {
        private object value;

        internal EffectParameter(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        // The elements the shader declares for an array parameter; a placeholder effect has no shader, so none.
        public EffectParameterCollection Elements
        {
            get { return new EffectParameterCollection(); }
        }

        public void SetValue(bool value)
        {
            this.value = value;
        }

        public void SetValue(int value)
        {
            this.value = value;
        }

        public void SetValue(float value)
        {
            this.value = value;
        }

        public void SetValue(float[] value)
        {
            this.value = Copy(value);
        }

        public void SetValue(Vector2 value)
        {
            this.value = value;
        }

        public void SetValue(Vector2[] value)
        {
            this.value = Copy(value);
        }

        public void SetValue(Vector3 value)
        {
            this.value = value;
        }

        public void SetValue(Vector3[] value)
        {
            this.value = Copy(value);
        }

        public void SetValue(Vector4 value)
        {
            this.value = value;
        }

        public void SetValue(Vector4[] value)
        {
            this.value = Copy(value);
        }

        public void SetValue(Matrix value)
        {
            this.value = value;
        }

        public void SetValue(Matrix[] value)
        {
            this.value = Copy(value);
        }

        public void SetValue(Texture value)
        {
            this.value = value;
        }

        public bool GetValueBoolean()
        {
            return Get<bool>();
        }

        public int GetValueInt32()
        {
            return Get<int>();
        }

        public float GetValueSingle()
        {
            return Get<float>();
        }

        public float[] GetValueSingleArray(int count)
        {
            return GetArray<float>(count);
        }

        public Vector2 GetValueVector2()
        {
            return Get<Vector2>();
        }

        public Vector3 GetValueVector3()
        {
            return Get<Vector3>();
        }

        public Vector4 GetValueVector4()
        {
            return Get<Vector4>();
        }

        public Matrix GetValueMatrix()
        {
            return value == null ? Matrix.Identity : Get<Matrix>();
        }

        public Matrix[] GetValueMatrixArray(int count)
        {
            return GetArray<Matrix>(count);
        }

        public Texture2D GetValueTexture2D()
        {
            return value as Texture2D;
        }

        private static T[] Copy<T>(T[] array)
        {
            return array == null ? null : (T[])array.Clone();
        }

        private T Get<T>()
        {
            if (value == null)
            {
                return default(T);
            }
            if (value is T typed)
            {
                return typed;
            }
            throw new InvalidCastException("The parameter " + Name + " holds a " + value.GetType().Name + ", not a " + typeof(T).Name + ".");
        }

        private T[] GetArray<T>(int count)
        {
            T[] result = new T[count];
            T[] stored = value as T[];
            if (stored == null && value != null)
            {
                throw new InvalidCastException("The parameter " + Name + " holds a " + value.GetType().Name + ", not a " + typeof(T).Name + "[].");
            }
            if (stored != null)
            {
                Array.Copy(stored, result, Math.Min(count, stored.Length));
            }
            return result;
        }
    }

    public sealed class EffectParameterCollection : IEnumerable<EffectParameter>
    {
        private readonly List<EffectParameter> parameters = new List<EffectParameter>();
        private readonly Dictionary<string, EffectParameter> byName = new Dictionary<string, EffectParameter>();

        internal EffectParameterCollection()
        {
        }

        public int Count
        {
            get { return parameters.Count; }
        }

        public EffectParameter this[int index]
        {
            get { return parameters[index]; }
        }

        public EffectParameter this[string name]
        {
            get
            {
                EffectParameter parameter;
                // An unknown name adds and returns a new parameter here, so a lookup never gives
                // null; XNA's collection returns null for a name the effect does not declare.
                if (!byName.TryGetValue(name, out parameter))
                {
                    parameter = new EffectParameter(name);
                    byName.Add(name, parameter);
                    parameters.Add(parameter);
                }
                return parameter;
            }
        }

        public IEnumerator<EffectParameter> GetEnumerator()
        {
            return parameters.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        internal void Add(EffectParameter parameter)
        {
            parameters.Add(parameter);
        }
    }

    public sealed class EffectTechnique
    {
        private readonly EffectPassCollection passes = new EffectPassCollection();

        internal EffectTechnique(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public EffectPassCollection Passes
        {
            get { return passes; }
        }
    }

    public sealed class EffectTechniqueCollection : IEnumerable<EffectTechnique>
    {
        private readonly List<EffectTechnique> techniques = new List<EffectTechnique>();
        private readonly Dictionary<string, EffectTechnique> byName = new Dictionary<string, EffectTechnique>();

        internal EffectTechniqueCollection()
        {
        }

        public int Count
        {
            get { return techniques.Count; }
        }

        public EffectTechnique this[int index]
        {
            get { return techniques[index]; }
        }

        public EffectTechnique this[string name]
        {
            // A name that is not there creates a new technique with one pass here; XNA returns
            // null for a technique the effect does not have.
            get { return GetOrAdd(name); }
        }

        public IEnumerator<EffectTechnique> GetEnumerator()
        {
            return techniques.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        internal EffectTechnique GetOrAdd(string name)
        {
            EffectTechnique technique;
            if (!byName.TryGetValue(name, out technique))
            {
                technique = new EffectTechnique(name);
                byName.Add(name, technique);
                techniques.Add(technique);
            }
            return technique;
        }
    }

    public sealed class EffectPass
    {
        internal EffectPass(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>
        /// This sets nothing on the device; XNA's Apply binds the pass's shaders, parameter values
        /// and render states before the next draw.
        /// </summary>
        public void Apply()
        {
        }
    }

    public sealed class EffectPassCollection : IEnumerable<EffectPass>
    {
        private readonly List<EffectPass> passes = new List<EffectPass> { new EffectPass("Pass1") };

        internal EffectPassCollection()
        {
        }

        public int Count
        {
            get { return passes.Count; }
        }

        public EffectPass this[int index]
        {
            get { return passes[index]; }
        }

        public IEnumerator<EffectPass> GetEnumerator()
        {
            return passes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class BasicEffect : Effect
    {
        public BasicEffect(GraphicsDevice device)
            : base(device)
        {
            World = Matrix.Identity;
            View = Matrix.Identity;
            Projection = Matrix.Identity;
            DiffuseColor = Vector3.One;
            Alpha = 1f;
        }

        /// <summary>
        /// These properties are plain stored values here, not linked to Parameters; XNA's
        /// BasicEffect writes them into its shader parameters when a pass is applied.
        /// </summary>
        public Matrix World { get; set; }

        public Matrix View { get; set; }

        public Matrix Projection { get; set; }

        public Vector3 DiffuseColor { get; set; }

        public Vector3 AmbientLightColor { get; set; }

        public float Alpha { get; set; }

        public Texture2D Texture { get; set; }

        public bool TextureEnabled { get; set; }

        public bool VertexColorEnabled { get; set; }

        public bool LightingEnabled { get; set; }

        public void EnableDefaultLighting()
        {
            // Only the lighting flag and the ambient color are set here; XNA's version also sets
            // up the three directional lights and the specular color.
            LightingEnabled = true;
            AmbientLightColor = new Vector3(0.05333332f, 0.09882354f, 0.1819608f);
        }
    }
}
