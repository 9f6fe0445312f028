/*
 * Holds one record of an int, a string, a short and a bool behind plain get/set properties. It has
 * only the activo flag and no eliminado flag, unlike most types beside it. The parameterless
 * constructor leaves the fields at 0, null and false.
 */
namespace Seven.Front.Settings.Objects
{	
	public class GrupoDisponibilidad
	{
		private int _id_disp;
		private string _desc_disp;
		/// <summary>
		/// Values run from -32768 to 32767. Nothing here keeps them unique or sorted, so two
		/// records may carry the same value.
		/// </summary>
		private short _orden_visual;
		private bool _activo;


		public GrupoDisponibilidad() {}
		public GrupoDisponibilidad(int id_disp, string desc_disp, short orden_visual, bool activo)
		{
			this.id_disp = id_disp;
			this.desc_disp = desc_disp;
			this.orden_visual = orden_visual;
			this.activo = activo;
		}
		
		
		//Propiedades
        public int id_disp
        {
            get
            {
                return _id_disp;
            }
            set
            {
                _id_disp = value;
            }
        }
        public string desc_disp
        {
            get
            {
                return _desc_disp;
            }
            set
            {
                _desc_disp = value;
            }
        }
        public short orden_visual
        {
            get
            {
                return _orden_visual;
            }
            set
            {
                _orden_visual = value;
            }
        }
        public bool activo
        {
            get
            {
                return _activo;
            }
            set
            {
                _activo = value;
            }
        }

    }
}
