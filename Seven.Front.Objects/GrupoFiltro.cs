/*
 * Carries three bool and int pairs, each pair sharing a name suffix, as a plain value holder with
 * no behaviour of its own. Every private field is reached only through its public property, and
 * the six-argument constructor fills all of them through those properties.
 */
namespace Seven.Front.Objects
{
    public class GrupoFiltro
    {
        /// <summary>
        /// The bool fields and their int partners are independent, so setting one never changes or
        /// checks the other.
        /// </summary>
        private bool _Fil_nro_rooming;
        private int _vFil_nro_rooming;
        private bool _Fil_id_vuel;
        private int _vFil_id_vuel;
        private bool _Fil_id_cont;
        private int _vFil_id_cont;

        /// <summary>
        /// Leaves every bool false and every int 0.
        /// </summary>
        public GrupoFiltro()
        {
        }

        public GrupoFiltro(bool Fil_nro_rooming, int vFil_nro_rooming, bool Fil_id_vuel, int vFil_id_vuel, bool Fil_id_cont, int vFil_id_cont)
        {
            this.Fil_nro_rooming = Fil_nro_rooming;
            this.vFil_nro_rooming = vFil_nro_rooming;
            this.Fil_id_vuel = Fil_id_vuel;
            this.vFil_id_vuel = vFil_id_vuel;
            this.Fil_id_cont = Fil_id_cont;
            this.vFil_id_cont = vFil_id_cont;

        }

        public bool Fil_nro_rooming
        {
            get { return _Fil_nro_rooming; }
            set { _Fil_nro_rooming = value; }
        }
        public int vFil_nro_rooming
        {
            get { return _vFil_nro_rooming; }
            set { _vFil_nro_rooming = value; }
        }
        public bool Fil_id_vuel
        {
            get { return _Fil_id_vuel; }
            set { _Fil_id_vuel = value; }
        }
        public int vFil_id_vuel
        {
            get { return _vFil_id_vuel; }
            set { _vFil_id_vuel = value; }
        }
        public bool Fil_id_cont
        {
            get { return _Fil_id_cont; }
            set { _Fil_id_cont = value; }
        }
        public int vFil_id_cont
        {
            get { return _vFil_id_cont; }
            set { _vFil_id_cont = value; }
        }
    }
}
