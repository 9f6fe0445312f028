/*
 * Holds seven values in private fields, each exposed through a property that only reads or writes
 * its field, with no checks or side effects. Callers either use the empty constructor and set
 * properties one by one, or pass every value to the full constructor.
 */
using System;
namespace Seven.Front.Objects
{
    public class FAConcepto
    {
        private int _id_facp;

        private int _id_faca;

        private int _id_ccon;

        private DateTime _fecha_desde;

        private DateTime _fecha_hasta;

        private Int16 _cantidad_p;

		private bool _eliminado;

		/// <summary>
		/// Leaves the ids and cantidad_p at 0, both dates at DateTime.MinValue and eliminado false.
		/// </summary>
		public FAConcepto()
		{
		}

		public FAConcepto(int id_facp, int id_faca, int id_ccon, DateTime fecha_desde, DateTime fecha_hasta, Int16 cantidad_p, bool eliminado)
		{
			this.id_facp = id_facp;
			this.id_faca = id_faca;
			this.id_ccon = id_ccon;
			this.fecha_desde = fecha_desde;
			this.fecha_hasta = fecha_hasta;
			this.cantidad_p = cantidad_p;
			this.eliminado = eliminado;
		}

		public Int32 id_facp
		{
			get { return _id_facp; }
			set { _id_facp = value; }
		}

		public Int32 id_faca
		{
			get { return _id_faca; }
			set { _id_faca = value; }
		}

		public Int32 id_ccon
		{
			get { return _id_ccon; }
			set { _id_ccon = value; }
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

		/// <summary>
		/// Int16, so it holds only -32768 to 32767, and an int must be cast before it can be
		/// assigned.
		/// </summary>
		public Int16 cantidad_p
		{
			get { return _cantidad_p; }
			set { _cantidad_p = value; }
		}

		public bool eliminado
		{
			get { return _eliminado; }
			set { _eliminado = value; }
		}
	}
}
