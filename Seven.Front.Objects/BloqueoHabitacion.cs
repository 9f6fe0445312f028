/*
 * Carries a record with two int ids, the DateTime pair fecha_desde and fecha_hasta, an
 * observaciones string and an eliminado flag. Values go in through the full constructor or the
 * setters and come back unchanged through the getters.
 */
using System;

namespace Seven.Front.Objects
{
    public class BloqueoHabitacion
    {
        private int _id_ford;
        private int _id_habi;
        private DateTime _fecha_desde;
        private DateTime _fecha_hasta;
        private string _observaciones;
        private bool _eliminado;

        /// <summary>
        /// Starts with both ids at 0, both dates at DateTime.MinValue, observaciones at null and
        /// eliminado at false.
        /// </summary>
        public BloqueoHabitacion()
        {
        }

        public BloqueoHabitacion(int id_ford, int id_habi, DateTime fecha_desde, DateTime fecha_hasta, string observaciones, bool eliminado)
        {
            this.id_ford = id_ford;
            this.id_habi = id_habi;
            this.fecha_desde = fecha_desde;
            this.fecha_hasta = fecha_hasta;
            this.observaciones = observaciones;
            this.eliminado = eliminado;
        }

        public int id_ford
        {
            set { _id_ford = value; }
            get { return _id_ford; }
        }

        public int id_habi
        {
            set { _id_habi = value; }
            get { return _id_habi; }
        }

        /// <summary>
        /// fecha_desde and fecha_hasta are stored as given, in any order. A reader that needs them
        /// as a range must compare them itself.
        /// </summary>
        public DateTime fecha_desde
        {
            set { _fecha_desde = value; }
            get { return _fecha_desde; }
        }

        public DateTime fecha_hasta
        {
            set { _fecha_hasta = value; }
            get { return _fecha_hasta; }
        }

        public string observaciones
        {
            set { _observaciones = value; }
            get { return _observaciones; }
        }

        /// <summary>
        /// A plain flag. Setting it to true changes nothing else in the object, so the code that
        /// reads it decides what it means.
        /// </summary>
        public bool eliminado
        {
            set { _eliminado = value; }
            get { return _eliminado; }
        }

    }
}
