using System.Runtime.Serialization.Formatters;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace IntegraDBAccess.Util
{
    /// ***********************************************************
    /// @file Cloner.cs
    /// @brief Clase utilizada para clonar objetos, serializandolos
    /// previamente.
    /// @date 13/01/2013
    /// ***********************************************************

    public class Cloner
    {
        /// <summary>
        /// Clone un objecto serializandolo binariamente.
        /// </summary>
        /// <remarks>
        /// Clone un objeto serializandolo binariamente. Básicamente se serializa y se deserializa otra vez el objeto.
        /// Se debe notar que los objetos serializados se deben de marcar como tal.
        /// </remarks>
        /// <param name="obj">Objeto a clonar.</param>
        /// <returns>El objeto clonado.</returns>
        public static object Clone(object obj) {
            // Deep copy through binary serialization: the object and everything it references must
            // be marked [Serializable], or Serialize throws and nothing is returned.
            BinaryFormatter formateador = new BinaryFormatter();
            MemoryStream flujoMemoria = new MemoryStream();
            formateador.Serialize(flujoMemoria, obj);
            // Rewind to the start, otherwise Deserialize would read from the end of the stream and
            // fail.
            flujoMemoria.Position = 0;
            object objetoClonado = formateador.Deserialize(flujoMemoria);
            // Dispose is skipped if Serialize or Deserialize throws; the stream is then left to
            // the collector.
            flujoMemoria.Dispose();
            return objetoClonado;
        } 
    }
}
