/*
 * Static numeric and geometry helpers that share no state: index wrapping and modulo, generic
 * clamping, a side-of-line test in the XZ plane, keyed hashing folded into a non-negative int,
 * away-from-zero rounding and a float comparison. OutOfBoundsWithFixedY is the only method built
 * on the others. It calls IsVectorLeftSideWithFixedY, which drops Y and calls IsVectorLeftSide, to
 * pull a point inside the bottom face of a BoxCollider.
 */
using System;
using UnityEngine;
using System.Security.Cryptography;
using System.Text;


namespace Belsavel.Core
{
    public class MathUtils
    {
        public static int Wrap(int value, int min, int max)
        {
            // C# % keeps the sign of value, so the result lies in (-max, max) and a negative one
            // is shifted up once; with min 0 and max 5, -1 becomes 4 and 7 becomes 2.
            int result = value % max;
            if (result < min)
                result += max;
            return result;
        }

        public static T Clamp<T>(T value, T min, T max) where T:IComparable<T>
        {
            T result = value;	
            // The min test runs last, so when min is greater than max, min wins; Clamp(7, 1, 5)
            // gives 5 and Clamp(0, 1, 5) gives 1.
            if(value.CompareTo(max) > 0)
                result = max;
            if(value.CompareTo(min) < 0)
                result = min;
            return result;
        }

        public static bool IsVectorLeftSideWithFixedY(Vector3 fixedVector, Vector3 testVector)
        {
            return IsVectorLeftSide(new Vector2(fixedVector.x, fixedVector.z), new Vector2(testVector.x, testVector.z));
        }

        public static bool IsVectorLeftSide(Vector2 fixedVector, Vector2 testVector)
        {
            Vector2 u = fixedVector;
            Vector2 v = testVector;
            
            // This is the negated 2D cross product u.x*v.y - u.y*v.x, so a negative value means v
            // turns counterclockwise from u; u = (1,0) and v = (0,1) give -1 and true, and
            // parallel vectors give false.
            float dot = u.x * -v.y + u.y * v.x;

            return dot < 0;
        }

        public static Vector3 OutOfBoundsWithFixedY(GameObject colliderGameObject, Vector3 testPos)
        {
            BoxCollider collider = colliderGameObject.GetComponent<BoxCollider>();
            if(collider == null)
                return testPos;
            
            // The corners are the collider's bottom face (local y = center.y - size.y/2) taken to
            // world space, so the transform's scale and rotation apply.
            Vector3 topLeft = colliderGameObject.transform.TransformPoint(collider.center+new Vector3(collider.size.x, -collider.size.y, collider.size.z)*0.5f);
            Vector3 topRight = colliderGameObject.transform.TransformPoint(collider.center+new Vector3(-collider.size.x, -collider.size.y, collider.size.z)*0.5f);
            Vector3 bottomRight = colliderGameObject.transform.TransformPoint(collider.center+new Vector3(-collider.size.x,-collider.size.y,-collider.size.z)*0.5f);
            Vector3 bottomLeft = colliderGameObject.transform.TransformPoint(collider.center+new Vector3(collider.size.x, -collider.size.y, -collider.size.z)*0.5f);
            
            Vector3 p = testPos;
            // Edges are tested as bottomRight to topRight, bottomLeft to bottomRight, topLeft to
            // bottomLeft and topRight to topLeft; a point left of an edge is replaced by its
            // projection onto that edge's infinite line, which also takes the line's height, and
            // later tests use the moved point.
            if(IsVectorLeftSideWithFixedY(topRight-bottomRight, p-bottomRight))
                p = Vector3.Project(p-bottomRight, topRight-bottomRight)+bottomRight;
            if(IsVectorLeftSideWithFixedY(bottomRight-bottomLeft, p-bottomLeft))
                p = Vector3.Project(p-bottomLeft, bottomRight-bottomLeft)+bottomLeft;
            if(IsVectorLeftSideWithFixedY(bottomLeft-topLeft, p-topLeft))
                p = Vector3.Project(p-topLeft, bottomLeft-topLeft)+topLeft;
            if(IsVectorLeftSideWithFixedY(topLeft-topRight, p-topRight))
                p = Vector3.Project (p-topRight, topLeft-topRight) +topRight;
            
            return p;
        }

        public static int CircularMod(int num, int mod)
        {
            // Adding mod before the second % maps negative remainders into [0, mod) for positive
            // mod: -1 mod 5 gives (-1 + 5) % 5 = 4; mod 0 throws DivideByZeroException.
            return (num % mod + mod) % mod;
        }
        
        public static int ComputeHash(string data, int seed) {
            byte[] key = System.Text.Encoding.UTF8.GetBytes(seed.ToString());
            HMAC myHmac = new HMACSHA256(key);
            byte[] hashBytes = myHmac.ComputeHash(System.Text.Encoding.UTF8.GetBytes(data));
            // The HMAC is keyed with the seed's decimal text; four digest bytes are packed most
            // significant first, and masking byte 7 with 0x7F clears the sign bit, so the result
            // always lies in 0..int.MaxValue.
            return ((hashBytes[7] & 0x7F) << 24) + (hashBytes[5] << 16) + (hashBytes[3] << 8) + hashBytes[2];
        }

        public static int RoundDoubleToInt(double num)
        {
            // Midpoints round away from zero, so 2.5 gives 3 and -2.5 gives -3; a result outside
            // the int range makes Convert.ToInt32 throw OverflowException.
            num = System.Math.Round(num, MidpointRounding.AwayFromZero);
            return Convert.ToInt32(num);
        }
        
        public static long RoundDoubleToLong(double num)
        {
            num = System.Math.Round(num, MidpointRounding.AwayFromZero);
            return Convert.ToInt64(num);
        }

        /// <summary>
        /// Compare 2 floats and if the first is within the precision range of the second (by default Float.Epsilon)
        /// </summary>
        public static bool NearlyEqual(float a, float b, float epsilon = 1E-45f)
        {
            float absA = Mathf.Abs(a);
            float absB = Mathf.Abs(b);
            float diff = Mathf.Abs(a - b);

            if (a == b)
            { // shortcut, handles infinities
                return true;
            }
            else if (a == 0 || b == 0 || diff < 1.17549435E-38f)
            {
                // a or b is zero or both are extremely close to it (below the smallest normal float)
                // relative error is less meaningful here
                return diff < (epsilon * 1.17549435E-38f);
            }
            else
            { // use relative error
                // Relative error: a = 1, b = 1.0001 and epsilon 0.001 give 0.0001 / 2.0001, about
                // 0.00005, which passes.
                return diff / (absA + absB) < epsilon;
            }
        }
    }
}
