using System;

namespace Seven.Front.Settings.Globals
{
    /// <summary>
    /// Class Memory
    /// </summary>
    public class Memoria
    {
        /// <summary>
        /// Contructor Memoria
        /// </summary>
        public Memoria() { }

        /// <summary>
        /// Message of error not predefined
        /// </summary>
        public static string Error = "";

        /// <summary>
        /// Message of Maintenance
        /// </summary>
        public static string ActVencimientosMsg = "";

        /// <summary>
        /// Variable Captcha Image
        /// </summary>
        public static bool CAPTCHA = true;
        
        /// <summary>
        /// enum of Filtered element
        /// </summary>
        public enum GetOptions
        {
            /// <summary>
            /// All
            /// </summary>
            Todo = 0,
            /// <summary>
            /// Filtered
            /// </summary>
            Filtrado = 1,
            /// <summary>
            /// Element
            /// </summary>
            Elemento = 2
        }

        /// <summary>
        /// Data Of an element
        /// </summary>
        public enum PutOptions
        {
            /// <summary>
            /// Insert
            /// </summary>
            Insertar = 0,
            /// <summary>
            /// Update
            /// </summary>
            Actualizar = 1,
            /// <summary>
            /// Delete
            /// </summary>
            Eliminar = 2

        }
        
    }
}
