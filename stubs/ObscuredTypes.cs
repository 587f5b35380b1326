// Stand-in for the anti-cheat library's obscured types: each holds its value, converts to and from the plain
// type, and shows the value. (The library hides values in memory; this stand-in does not.)
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredFloat
    {
        float value;
        public static implicit operator ObscuredFloat(float v) => new ObscuredFloat { value = v };
        public static implicit operator float(ObscuredFloat o) => o.value;
        public override string ToString() => value.ToString();
    }

    public struct ObscuredInt
    {
        int value;
        public static implicit operator ObscuredInt(int v) => new ObscuredInt { value = v };
        public static implicit operator int(ObscuredInt o) => o.value;
        public static ObscuredInt operator ++(ObscuredInt o) => o.value + 1;
        public static ObscuredInt operator --(ObscuredInt o) => o.value - 1;
        public override string ToString() => value.ToString();
    }

    public struct ObscuredBool
    {
        bool value;
        public static implicit operator ObscuredBool(bool v) => new ObscuredBool { value = v };
        public static implicit operator bool(ObscuredBool o) => o.value;
        public override string ToString() => value.ToString();
    }

    public struct ObscuredString
    {
        string value;
        public static implicit operator ObscuredString(string v) => new ObscuredString { value = v };
        public static implicit operator string(ObscuredString o) => o.value;
        public override string ToString() => value;
    }

    public struct ObscuredVector2
    {
        Vector2 value;
        public static implicit operator ObscuredVector2(Vector2 v) => new ObscuredVector2 { value = v };
        public static implicit operator Vector2(ObscuredVector2 o) => o.value;
        public static implicit operator Vector3(ObscuredVector2 o) => o.value;
        public static Vector2 operator *(ObscuredVector2 o, float d) => o.value * d;
        public override string ToString() => value.ToString();
    }
}
