/*
 * Declares PlantillaPrecioEmpresa and ContratoPrecioEmpresa, which carry the same settings
 * id_cfag, porpax, factor_div and automatico plus a second id, id_plnt or id_cont. They also
 * differ in their own key, id_pcon or id_ccon. Each class only stores what it is given, with no
 * validation and no shared base type, so code moving values from one to the other must copy each
 * property by hand. Both offer an empty constructor and one taking all six values in field order.
 */
namespace Seven.Front.Settings.Objects
{
    public class PlantillaPrecioEmpresa
    {
        private int _id_pcon;
        private int _id_plnt;
        private int _id_cfag;
        private bool _porpax;
        /// <summary>
        /// Nothing here checks the range of factor_div, so 0 or a negative number is kept exactly
        /// as given.
        /// </summary>
        private short _factor_div;
        private bool _automatico;

        public PlantillaPrecioEmpresa() { }
        /// <summary>
        /// porpax and automatico are both bool, so swapping them in a call still compiles and only
        /// shows in the stored values.
        /// </summary>
        public PlantillaPrecioEmpresa(int id_pcon, int id_plnt, int id_cfag, bool porpax, short factor_div, bool automatico)
        {
            this.id_pcon = id_pcon;
            this.id_plnt = id_plnt;
            this.id_cfag = id_cfag;
            this.porpax = porpax;
            this.factor_div = factor_div;
            this.automatico = automatico;
        }

        public int id_pcon
        {
            get { return _id_pcon; }
            set { _id_pcon = value; }
        }

        public int id_plnt
        {
            get { return _id_plnt; }
            set { _id_plnt = value; }
        }

        public int id_cfag
        {
            get { return _id_cfag; }
            set { _id_cfag = value; }
        }

        public bool porpax
        {
            get { return _porpax; }
            set { _porpax = value; }
        }

        public short factor_div
        {
            get { return _factor_div; }
            set { _factor_div = value; }
        }

        public bool automatico
        {
            get { return _automatico; }
            set { _automatico = value; }
        } 
    }

    public class ContratoPrecioEmpresa
    {
        private int _id_ccon;
        private int _id_cont;
        private int _id_cfag;
        private bool _porpax;
        private short _factor_div;
        /// <summary>
        /// With the empty constructor both flags stay false, factor_div stays 0 and every id stays
        /// 0.
        /// </summary>
        private bool _automatico;

        public ContratoPrecioEmpresa() { }
        /// <summary>
        /// Takes the same argument order as the PlantillaPrecioEmpresa constructor, with id_ccon
        /// and id_cont in place of id_pcon and id_plnt.
        /// </summary>
        public ContratoPrecioEmpresa(int id_ccon, int id_cont, int id_cfag, bool porpax, short factor_div, bool automatico)
        {
            this.id_ccon = id_ccon;
            this.id_cont = id_cont;
            this.id_cfag = id_cfag;
            this.porpax = porpax;
            this.factor_div = factor_div;
            this.automatico = automatico;
        }

        public int id_ccon
        {
            get { return _id_ccon; }
            set { _id_ccon = value; }
        }

        public int id_cont
        {
            get { return _id_cont; }
            set { _id_cont = value; }
        }

        public int id_cfag
        {
            get { return _id_cfag; }
            set { _id_cfag = value; }
        }

        public bool porpax
        {
            get { return _porpax; }
            set { _porpax = value; }
        }

        public short factor_div
        {
            get { return _factor_div; }
            set { _factor_div = value; }
        }

        public bool automatico
        {
            get { return _automatico; }
            set { _automatico = value; }
        } 
    }
}
