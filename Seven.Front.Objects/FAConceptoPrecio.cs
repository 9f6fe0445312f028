/*
 * Holds two ids, two dates, a Double and a flag, each in a private field behind a property with no
 * logic of its own.
 */
using System;
namespace Seven.Front.Objects
{
    public class FAConceptoPrecio
    {
        private int _id_fapp;

        private int _id_facp;

        private DateTime _fecha_1;

        private DateTime _fecha_2;

        private Double _precio;

		private bool _eliminado;

		/// <summary>
		/// Leaves the ids and precio at 0, both dates at DateTime.MinValue and eliminado false.
		/// </summary>
		public FAConceptoPrecio()
		{
		}

		public FAConceptoPrecio(int id_fapp, int id_facp, DateTime fecha_1, DateTime fecha_2, Double precio, bool eliminado)
		{
			this.id_fapp = id_fapp;
			this.id_facp = id_facp;
			this.fecha_1 = fecha_1;
			this.fecha_2 = fecha_2;
			this.precio = precio;
			this.eliminado = eliminado;
		}

		public Int32 id_fapp
		{
			get { return _id_fapp; }
			set { _id_fapp = value; }
		}

		public Int32 id_facp
		{
			get { return _id_facp; }
			set { _id_facp = value; }
		}

		/// <summary>
		/// fecha_1 and fecha_2 are stored independently, and no order between them is enforced
		/// here.
		/// </summary>
		public DateTime fecha_1
		{
			get { return _fecha_1; }
			set { _fecha_1 = value; }
		}

		public DateTime fecha_2
		{
			get { return _fecha_2; }
			set { _fecha_2 = value; }
		}

		/// <summary>
		/// Double keeps about 15 to 17 significant digits, so a decimal amount such as 0.1 is close
		/// but not exact.
		/// </summary>
		public Double precio
		{
			get { return _precio; }
			set { _precio = value; }
		}

		public bool eliminado
		{
			get { return _eliminado; }
			set { _eliminado = value; }
		}
	}
}
