using System.Collections.Generic;

namespace CnControls
{
    /// <summary>
    /// Reads the virtual axes that the enabled on-screen controls write.
    /// </summary>
    public static class CnInputManager
    {
        private static readonly List<VirtualAxis> VirtualAxes = new List<VirtualAxis>();

        public static void RegisterVirtualAxis(VirtualAxis virtualAxis)
        {
            VirtualAxes.Add(virtualAxis);
        }

        public static void UnregisterVirtualAxis(VirtualAxis virtualAxis)
        {
            VirtualAxes.Remove(virtualAxis);
        }

        /// <summary>
        /// The values of the registered axes of that name added up, 0 when there is none.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            float value = 0f;
            foreach (var virtualAxis in VirtualAxes)
            {
                if (virtualAxis.Name == axisName)
                {
                    value += virtualAxis.Value;
                }
            }
            return value;
        }
    }
}
