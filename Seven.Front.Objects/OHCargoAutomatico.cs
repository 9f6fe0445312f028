/*
 * Holds nine values (ints, two DateTime bounds, a short, a double and a bool) with no behaviour.
 * Each property reads and writes its private field directly, and the nine-argument constructor
 * assigns them all through those properties.
 */
using System;

namespace Seven.Front.Objects
{
    public class OHCargoAutomatico
    {
        private int _Id;
        private int _id_linc;
        private int _id_fact;
        /// <summary>
        /// fecha_desde and fecha_hasta are not compared here, so fecha_hasta may be earlier than
        /// fecha_desde.
        /// </summary>
        private DateTime _fecha_desde;
        private DateTime _fecha_hasta;
        /// <summary>
        /// cantidad_linc is a short with a range of -32768 to 32767, so an int of 40000 cast to
        /// short in unchecked code arrives as -25536.
        /// </summary>
        private short _cantidad_linc;
        private int _id_pre0;
        /// <summary>
        /// precio_linc is a double, and no total with cantidad_linc is computed here.
        /// </summary>
        private double _precio_linc;
        private bool _eliminado;

        public OHCargoAutomatico()
        {

        }

        /// <summary>
        /// Id, id_linc and id_fact are three leading int parameters, so a misordered call compiles.
        /// </summary>
        public OHCargoAutomatico(int Id, int id_linc, int id_fact, DateTime fecha_desde, DateTime fecha_hasta,
                                 short cantidad_linc, int id_pre0, double precio_linc, bool eliminado)
        {
            this.Id = Id;
            this.id_linc = id_linc;
            this.id_fact = id_fact;
            this.fecha_desde = fecha_desde;
            this.fecha_hasta = fecha_hasta;
            this.cantidad_linc = cantidad_linc;
            this.id_pre0 = id_pre0;
            this.precio_linc = precio_linc;
            this.eliminado = eliminado;

        }

        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        public int id_linc
        {
            get { return _id_linc; }
            set { _id_linc = value; }
        }
        public int id_fact
        {
            get { return _id_fact; }
            set { _id_fact = value; }
        }
        public DateTime fecha_desde
        {
            get { return _fecha_desde; }
            set { _fecha_desde = value; }
        }
        public DateTime fecha_hasta
        {
            get { return _fecha_hasta; }
            set { _fecha_hasta = value; }
        }
        public short cantidad_linc
        {
            get { return _cantidad_linc; }
            set { _cantidad_linc = value; }
        }
        public int id_pre0
        {
            get { return _id_pre0; }
            set { _id_pre0 = value; }
        }
        public double precio_linc
        {
            get { return _precio_linc; }
            set { _precio_linc = value; }
        }
        public bool eliminado
        {
            get { return _eliminado; }
            set { _eliminado = value; }
        }

    }
}
