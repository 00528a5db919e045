namespace DCM
{
    /// <summary>
    /// Values are implicit, so reordering members changes the numbers that serialized data holds.
    /// </summary>
    [System.SerializableAttribute]
    public enum CommonShaderProperties
    {
        _MainTex,
        _BumpMap,
        _Cube,
        _DecalTex,
        _Detail,
        _ParallaxMap,
        Other //For additional properties in other shaders
    }
}
