using System;

namespace NORRONEX.Solvitra
{
    /// <summary>
    /// Material of a domain: a name and its parameters
    /// </summary>
    public class Constituent
    {
        /// <summary>
        /// parameters of material
        /// </summary>
        public enum EParameters
        {
            /// <summary>
            /// density
            /// </summary>
            rho,
            /// <summary>
            /// effective thermal conductivity
            /// </summary>
            chi_eff,
            /// <summary>
            /// specific heat capacity
            /// </summary>
            c,
            a_0,
            nn,
            phi_c,
            delta_wet,
            w_h,
            n,
            a,
            latent,
            /// <summary>
            /// porosity
            /// </summary>
            por,
            rho_gws,
            /// <summary>
            /// number of parameters of material
            /// </summary>
            Count
        }
        /// <summary>
        /// parameters according to EParameters
        /// </summary>
        private Tensor _parameters = new Tensor((int)EParameters.Count);
        /// <summary>
        /// name of material
        /// </summary>
        private string _name = "";

        public Constituent()
        {
        }
        /// <summary>
        /// copy constructor of Constituent class
        /// </summary>
        public Constituent(Constituent instance)
        {
            _parameters = new Tensor(instance._parameters);
            _name = instance._name;
        }

        public Tensor Parameters
        {
            get { return _parameters; }
            set { _parameters = new Tensor(value); }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// list controls show the name
        /// </summary>
        public override string ToString()
        {
            return _name;
        }
    }
}
