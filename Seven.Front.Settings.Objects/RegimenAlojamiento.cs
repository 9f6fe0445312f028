/*
 * Data holder for an int key, two strings and a bool, each behind a pass-through get/set property.
 * After the empty constructor cod_ralo and desc_ralo are null, so code reading them on such an
 * object gets null.
 */
namespace Seven.Front.Settings.Objects
{
    public class RegimenAlojamiento
    {

        private int _id_ralo;
        private string _cod_ralo;
        private string _desc_ralo;
        private bool _eliminado;

        public RegimenAlojamiento()
        { }
        
        public RegimenAlojamiento( int id_ralo, string cod_ralo, string desc_ralo, bool eliminado)
        {
             this.id_ralo=id_ralo;
             this.cod_ralo=cod_ralo;
             this.desc_ralo=desc_ralo;
             this.eliminado=eliminado;
        }

        /// <summary>
        /// id_ralo is an int here, while ServicioAgencias declares its id_ralo as short, so moving
        /// a value from here to there needs an explicit cast.
        /// </summary>
        public int id_ralo 
        {
            get { return _id_ralo; }
            set { _id_ralo = value; } 
        }

        public string cod_ralo 
        {
            get { return _cod_ralo; }
            set { _cod_ralo = value; } 
        }

        public string desc_ralo 
        {
            get { return _desc_ralo; }
            set { _desc_ralo = value; } 
        }

        public bool eliminado 
        {
            get { return _eliminado; }
            set { _eliminado = value; } 
        }

    }
}
