/*
 * Scopes that combine; Full is 3, which is Properties (1) and Declaration (2) together.
 */
namespace ILOG.Diagrammer.Serialization
{
    using System;

    [Serializable, Flags]
    public enum XmlSerializationScopes
    {
        None        = 0x00,
        Properties  = 0x01,
        Declaration = 0x02,
        Full        = 0x03
    }
}
