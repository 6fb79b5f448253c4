// Stand-in for the Unity engine: a rotation as a quaternion (x, y, z, w).
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        /// <summary>The rotation that turns the z axis to forward, keeping the y axis up.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            Vector3 f = forward.Normalized;
            if (f.Length == 0f) return new Quaternion(0f, 0f, 0f, 1f);
            Vector3 right = Vector3.Cross(new Vector3(0f, 1f, 0f), f).Normalized;
            if (right.Length == 0f) right = new Vector3(1f, 0f, 0f); // looking straight up or down
            Vector3 up = Vector3.Cross(f, right);
            // Rotation matrix with columns right, up, f, turned into a quaternion.
            float m00 = right.x, m01 = up.x, m02 = f.x;
            float m10 = right.y, m11 = up.y, m12 = f.y;
            float m20 = right.z, m21 = up.z, m22 = f.z;
            float trace = m00 + m11 + m22;
            if (trace > 0f)
            {
                float s = (float)Math.Sqrt(trace + 1f) * 2f;
                return new Quaternion((m21 - m12) / s, (m02 - m20) / s, (m10 - m01) / s, 0.25f * s);
            }
            if (m00 > m11 && m00 > m22)
            {
                float s = (float)Math.Sqrt(1f + m00 - m11 - m22) * 2f;
                return new Quaternion(0.25f * s, (m01 + m10) / s, (m02 + m20) / s, (m21 - m12) / s);
            }
            if (m11 > m22)
            {
                float s = (float)Math.Sqrt(1f + m11 - m00 - m22) * 2f;
                return new Quaternion((m01 + m10) / s, 0.25f * s, (m12 + m21) / s, (m02 - m20) / s);
            }
            float s2 = (float)Math.Sqrt(1f + m22 - m00 - m11) * 2f;
            return new Quaternion((m02 + m20) / s2, (m12 + m21) / s2, 0.25f * s2, (m10 - m01) / s2);
        }
    }
}
