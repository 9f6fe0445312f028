/*
 * Holds five values in private fields behind properties that only read and write them, with no
 * validation.
 */
using System;
namespace Seven.Front.Objects
{
    public class FAConceptoPorcentual
    {
        private int _id_facs;

        private int _id_facp;

        private int _id_ccon;

        private Int16 _cantidad_s;

		private bool _eliminado;

		/// <summary>
		/// Leaves all three ids and cantidad_s at 0 and eliminado false until properties are set.
		/// </summary>
		public FAConceptoPorcentual()
		{
		}

		public FAConceptoPorcentual(int id_facs, int id_facp, int id_ccon, Int16 cantidad_s, bool eliminado)
		{
			this.id_facs = id_facs;
			this.id_facp = id_facp;
			this.id_ccon = id_ccon;
			this.cantidad_s = cantidad_s;
			this.eliminado = eliminado;
		}

		public Int32 id_facs
		{
			get { return _id_facs; }
			set { _id_facs = value; }
		}

		public Int32 id_facp
		{
			get { return _id_facp; }
			set { _id_facp = value; }
		}

		public Int32 id_ccon
		{
			get { return _id_ccon; }
			set { _id_ccon = value; }
		}

		/// <summary>
		/// Int16 like cantidad_p in FAConcepto, so it is limited to -32768 to 32767.
		/// </summary>
		public Int16 cantidad_s
		{
			get { return _cantidad_s; }
			set { _cantidad_s = value; }
		}

		public bool eliminado
		{
			get { return _eliminado; }
			set { _eliminado = value; }
		}
	}
}
