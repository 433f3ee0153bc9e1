/*
 * Pairs a name, set at construction, with a settable float value.
 */
using UnityEngine;

namespace CnControls
{
    public class VirtualAxis
    {
        public VirtualAxis(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public float Value { get; set; }

    }
}
