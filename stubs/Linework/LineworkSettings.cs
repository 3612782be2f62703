// Stand-in for Linework's render-feature settings (Linework package, not available here): plain state.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Linework.EdgeDetection
{
    public class EdgeDetectionSettings : ScriptableObject
    {
        public float outlineThickness = 1f;
    }
}

namespace Linework.SurfaceFill
{
    public class SurfaceFillSettings : ScriptableObject
    {
        public bool isActive = true;

        public void SetActive(bool active) => isActive = active;
    }
}

namespace Linework.WideOutline
{
    public class WideOutlineSettings : ScriptableObject
    {
        public List<Outline> Outlines = new List<Outline> { new Outline() };
    }

    [Serializable]
    public class Outline
    {
        public Color color = Color.white;
        public float width = 1f;
    }
}
