namespace NORRONEX.Solvitra {
    /// <summary>
    /// Holds the solver settings in a tensor indexed by EParameters, with the transport problem
    /// kept beside it.
    /// </summary>
    public class Oofem {

        private Tensor _parameters;
        private Constants.ETransportProblem _problem = Constants.ETransportProblem.Empty;

        /// <summary>
        /// The numeric values are what the lstype slot stores, so existing members must keep their
        /// numbers.
        /// </summary>
        public enum ELStype {
            DirectSolver = 0,
            IterativeMethodLibrarySolver = 1,
            SpoolesDirectSolver = 2,
            PetscLibraryFamilyOfSolvers = 3,
            DirectSparseSolver = 4
        }

        /// <summary>
        /// The numeric values are what the smtype slot stores, so existing members must keep their
        /// numbers.
        /// </summary>
        public enum ESMtype {
            SMT_Skyline = 0,
            SMT_SkylineU = 1,
            SMT_CompCol = 2,
            SMT_DynCompCol = 3,
            SMT_SymCompCol = 4,
            SMT_DynCompRow = 5,
            SMT_SpoolesMtrx = 6,
            SMT_PetscMtrx = 7,
            SMT_DSS_sym_LDL = 8,
            SMT_DSS_sym_LL = 9,
            SMT_DSS_unsym_LU = 10
        }

        public enum EParameters {
            nsteps = 0,
            deltat = 1,
            alpha = 2,
            rtol = 3,
            lumpedcapa = 4,
            renumber = 5,
            lstype = 6,
            smtype = 7,
            VTK = 8,
            /// <summary>
            /// Count must stay last because the constructor sizes the parameter tensor from it, so
            /// any new parameter goes above it.
            /// </summary>
            Count = 9
        }

        public Oofem() {
            _parameters = new Tensor((int)EParameters.Count);
            _problem = Constants.ETransportProblem.Empty;
        }

        public Oofem(Oofem a) {
            _parameters = new Tensor(a._parameters);
            _problem = a._problem;
        }

        public Tensor Parameters {
            get { return _parameters; }
            set { _parameters = new Tensor(value); }
        }

        public Constants.ETransportProblem Problem {
            get { return _problem; }
            set { _problem = value; }
        }

        public static Oofem GetInitValues() {
            var t = new Oofem();
            // With 200 steps of 36000 each, the run covers 7,200,000 in the time unit of deltat.
            t._parameters[(int)EParameters.nsteps] = 200;
            t._parameters[(int)EParameters.deltat] = 36000;
            t._parameters[(int)EParameters.alpha] = 0.50;
            t._parameters[(int)EParameters.rtol] = 1e-5;
            t._parameters[(int)EParameters.lumpedcapa] = 1;
            t._parameters[(int)EParameters.renumber] = 1;
            // Lstype 0 (DirectSolver) and smtype 0 (SMT_Skyline) form a pair that
            // SMtypeAllowedForLStype accepts, so the defaults are consistent.
            t._parameters[(int)EParameters.lstype] = 0;
            t._parameters[(int)EParameters.smtype] = 0;
            t._parameters[(int)EParameters.VTK] = 1;
            t._problem = Constants.ETransportProblem.Heat;
            return t;
        }

        /// <summary>
        /// Returns -1 when the text is null or matches no member name exactly; the comparison is
        /// case-sensitive.
        /// </summary>
        public static int GetESMtypeIndex(string a) {
            int t = -1;

            if (a == ESMtype.SMT_Skyline.ToString()) {
                t = (int)ESMtype.SMT_Skyline;
            } else if (a == ESMtype.SMT_SkylineU.ToString()) {
                t = (int)ESMtype.SMT_SkylineU;
            } else if (a == ESMtype.SMT_CompCol.ToString()) {
                t = (int)ESMtype.SMT_CompCol;
            } else if (a == ESMtype.SMT_DynCompCol.ToString()) {
                t = (int)ESMtype.SMT_DynCompCol;
            } else if (a == ESMtype.SMT_SymCompCol.ToString()) {
                t = (int)ESMtype.SMT_SymCompCol;
            } else if (a == ESMtype.SMT_DynCompRow.ToString()) {
                t = (int)ESMtype.SMT_DynCompRow;
            } else if (a == ESMtype.SMT_SpoolesMtrx.ToString()) {
                t = (int)ESMtype.SMT_SpoolesMtrx;
            } else if (a == ESMtype.SMT_PetscMtrx.ToString()) {
                t = (int)ESMtype.SMT_PetscMtrx;
            } else if (a == ESMtype.SMT_DSS_sym_LDL.ToString()) {
                t = (int)ESMtype.SMT_DSS_sym_LDL;
            } else if (a == ESMtype.SMT_DSS_sym_LL.ToString()) {
                t = (int)ESMtype.SMT_DSS_sym_LL;
            } else if (a == ESMtype.SMT_DSS_unsym_LU.ToString()) {
                t = (int)ESMtype.SMT_DSS_unsym_LU;
            }
            return t;
        }

        /// <summary>
        /// Returns a new empty list for a value outside the cases below, such as a cast integer
        /// with no member.
        /// </summary>
        public static System.Collections.Generic.List<int> SMtypeAllowedForLStype(ELStype a) {
            var t = new System.Collections.Generic.List<int>();
            switch (a) {
                case ELStype.DirectSolver:
                    t.Add((int)ESMtype.SMT_Skyline);
                    t.Add((int)ESMtype.SMT_SkylineU);
                    break;
                case ELStype.IterativeMethodLibrarySolver:
                    t.Add((int)ESMtype.SMT_Skyline);
                    t.Add((int)ESMtype.SMT_SkylineU);
                    t.Add((int)ESMtype.SMT_CompCol);
                    t.Add((int)ESMtype.SMT_DynCompCol);
                    t.Add((int)ESMtype.SMT_SymCompCol);
                    t.Add((int)ESMtype.SMT_DynCompRow);
                    break;
                case ELStype.SpoolesDirectSolver:
                    t.Add((int)ESMtype.SMT_SpoolesMtrx);
                    break;
                case ELStype.PetscLibraryFamilyOfSolvers:
                    t.Add((int)ESMtype.SMT_PetscMtrx);
                    break;
                case ELStype.DirectSparseSolver:
                    t.Add((int)ESMtype.SMT_DSS_sym_LDL);
                    t.Add((int)ESMtype.SMT_DSS_sym_LL);
                    t.Add((int)ESMtype.SMT_DSS_unsym_LU);
                    break;
            }
            return t;
        }

        /// <summary>
        /// Returns false for every storage type when the solver type has no allowed list.
        /// </summary>
        public static bool SMtypeIsAllowedForLStype(ELStype a, ESMtype b) {
            var t = new System.Collections.Generic.List<int>(SMtypeAllowedForLStype(a));
            for (int i = 0; i < t.Count; i++) {
                if (t[i] == (int)b) return true;
            }
            return false;
        }
    }
}
