using System;
using System.Linq;

namespace UnityEngine
{
    // Stand-in for UnityEngine.Camera: it looks straight down, turned by the yaw of its parent chain,
    // and maps screen pixels to the world's (x, z) at a fixed scale around the screen's centre.
    public class Camera : Behaviour
    {
        private const float PixelsPerUnit = 50f;
        private const float CentreX = 960f;
        private const float CentreY = 540f;

        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault();

        public Ray ScreenPointToRay(Vector3 position)
        {
            float yaw = Yaw();
            float right = (position.x - CentreX) / PixelsPerUnit;
            float up = (position.y - CentreY) / PixelsPerUnit;
            Vector3 origin = transform.position + new Vector3(
                right * MathF.Cos(yaw) + up * MathF.Sin(yaw), 0f, up * MathF.Cos(yaw) - right * MathF.Sin(yaw));
            return new Ray(origin);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float yaw = Yaw();
            float dx = position.x - transform.position.x;
            float dz = position.z - transform.position.z;
            return new Vector3(
                CentreX + (dx * MathF.Cos(yaw) - dz * MathF.Sin(yaw)) * PixelsPerUnit,
                CentreY + (dx * MathF.Sin(yaw) + dz * MathF.Cos(yaw)) * PixelsPerUnit,
                transform.position.y - position.y);
        }

        private float Yaw()
        {
            float degrees = 0f;
            for (Transform t = transform; t != null; t = t.parent)
            {
                degrees += t.eulerAngles.y;
            }

            return degrees * MathF.PI / 180f;
        }
    }
}
