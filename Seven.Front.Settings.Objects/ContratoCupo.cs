/*
 * Stores one record of four int ids, a descripcion string, a pair of DateTime bounds fecha_desde
 * and fecha_hasta, and an int cant_hab, each in a private field behind a public get/set property,
 * with no logic of its own.
 */
using System;

namespace Seven.Front.Settings.Objects
{
    public class ContratoCupo
    {
        #region Variables
        private int _id_cual;
        private int _id_conh;
        private int _id_peri;
        private string _descripcion;
        private int _id_cont_dest;
        private int _id_conh_dest;
        /// <summary>
        /// Nothing here requires fecha_desde to be on or before fecha_hasta, and an instance made
        /// with the parameterless constructor has both at DateTime.MinValue, so code reading the
        /// range should check both order and unset values.
        /// </summary>
        private DateTime _fecha_desde;
        private DateTime _fecha_hasta;
        /// <summary>
        /// No range check: zero or a negative value is stored as given.
        /// </summary>
        private int _cant_hab;
        #endregion

        #region Constructor
        public ContratoCupo() { }
        public ContratoCupo(int id_cual, int id_conh, int id_peri, string descripcion, int id_cont_dest, int id_conh_dest, DateTime fecha_desde, DateTime fecha_hasta, int cant_hab)
        {
            this.id_cual = id_cual;
            this.id_conh = id_conh;
            this.id_peri = id_peri;
            this.descripcion = descripcion;
            this.id_cont_dest = id_cont_dest;
            this.id_conh_dest = id_conh_dest;
            this.fecha_desde = fecha_desde;
            this.fecha_hasta = fecha_hasta;
            this.cant_hab = cant_hab;
        }
        #endregion

        #region Getters
        public int id_cual { get { return _id_cual; } set { _id_cual = value; } }
        public int id_conh { get { return _id_conh; } set { _id_conh = value; } }
        public int id_peri { get { return _id_peri; } set { _id_peri = value; } }
        public string descripcion { get { return _descripcion; } set { _descripcion = value; } }
        public int id_cont_dest { get { return _id_cont_dest; } set { _id_cont_dest = value; } }
        public int id_conh_dest { get { return _id_conh_dest; } set { _id_conh_dest = value; } }
        public DateTime fecha_desde { get { return _fecha_desde; } set { _fecha_desde = value; } }
        public DateTime fecha_hasta { get { return _fecha_hasta; } set { _fecha_hasta = value; } }
        public int cant_hab { get { return _cant_hab; } set { _cant_hab = value; } }
        #endregion
    }
}
