/*
 * Abstract base for framers. Each framer owns one Floor model, declares the initialization and
 * generation steps that derived classes implement, and carries a framer type that only derived
 * classes may set.
 */
using System;
using REX.ATimberFraming.Model;

namespace REX.ATimberFraming
{
    // ----------------------------------------------------------------------
    public abstract class Framer : REX.Common.REXExtensionObject, IDisposable
    {
        protected Framer(REX.Common.REXExtension Ext)
            : base(Ext)
        {
        }

        // -------------------------------------------------------------------
        public abstract void Initialize();

        public abstract void Generate();

        public abstract void Generate(WallAssembly asm);

        // -------------------------------------------------------------------------
        public readonly Floor Floor = new Floor();

        internal HostApi.StudFramingExtension GetFoundationExtension()
        {
            // Throws InvalidCastException if the owning extension is not a StudFramingExtension.
            return (HostApi.StudFramingExtension)ThisExtension;
        }

        // -------------------------------------------------------------------
        private EFramerType FType;
        public EFramerType FramerType
        {
            get { return FType; }
            protected set { FType = value; }
        }

        public void Dispose()
        {
            // Releases the floor's wall assemblies before forcing a full garbage collection.
            Floor.Dispose();
            GC.Collect();
        }

    }
}
