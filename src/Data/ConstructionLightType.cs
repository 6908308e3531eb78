/*
 * Kinds of construction light; the object manager switches Standalone and ConstructionElement
 * lights, and leaves Special ones untouched.
 */
namespace ElleLia.VF.ConstructionLights.Data
{
    public enum ConstructionLightType
    {
        Standalone,
        ConstructionElement,
        Special
    }
}
