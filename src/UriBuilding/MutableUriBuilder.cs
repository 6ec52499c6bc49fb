/*
 * Extends System.UriBuilder and implements IUriComponents explicitly, so the interface members
 * don't clash with UriBuilder's own public properties of the same names. They are reached only
 * through an IUriComponents reference. Each getter passes this, and each setter passes this with
 * the value, to a helper together with a selector field for that component. The constructor calls
 * Runtime.StartupController.Initialize.
 */
namespace UriBuilding
{
    using System;
    using UriParsing;

    internal class MutableUriBuilder : UriBuilder, IUriComponents
    {
        // Methods
        public MutableUriBuilder()
        {
            Runtime.StartupController.Initialize();
        }

        // Properties
        string IUriComponents.Password
        {
            get
            {
                return SingletonHolder124.IqHOmc6U8O5(this, SingletonHolder124.Instance17);
            }
            set
            {
                N69QashZXGgjAR4D0VoL.IqHOmc6U8O5(this, value, N69QashZXGgjAR4D0VoL.SI9hh9Nbagq);
            }
        }

        string IUriComponents.UserName
        {
            get
            {
                return SingletonHolder124.IqHOmc6U8O5(this, SingletonHolder124.Instance18);
            }
            set
            {
                N69QashZXGgjAR4D0VoL.IqHOmc6U8O5(this, value, N69QashZXGgjAR4D0VoL.pmbhhnLpfPe);
            }
        }

        string IUriComponents.Host
        {
            get
            {
                return SingletonHolder124.IqHOmc6U8O5(this, SingletonHolder124.Instance19);
            }
            set
            {
                N69QashZXGgjAR4D0VoL.IqHOmc6U8O5(this, value, N69QashZXGgjAR4D0VoL.GJuhhFe7TgZ);
            }
        }

        int IUriComponents.Port
        {
            get
            {
                // Port is an int, so its getter and setter go through different helpers from the
                // string components.
                return DispatchHolder.IqHOmc6U8O5(this, DispatchHolder.Slot15);
            }
            set
            {
                SingletonHolder075.IqHOmc6U8O5(this, value, SingletonHolder075.Instance18);
            }
        }

        string IUriComponents.Scheme
        {
            get
            {
                return SingletonHolder124.IqHOmc6U8O5(this, SingletonHolder124.Instance20);
            }
            set
            {
                N69QashZXGgjAR4D0VoL.IqHOmc6U8O5(this, value, N69QashZXGgjAR4D0VoL.ftqhhXT2JYr);
            }
        }

        string IUriComponents.Fragment
        {
            get
            {
                // Fragment, Query and Path are read through BuilderText, while the other string
                // components are read through SingletonHolder124.
                return BuilderText.IqHOmc6U8O5(this, BuilderText.E6uhhVtj9Z6);
            }
            set
            {
                N69QashZXGgjAR4D0VoL.IqHOmc6U8O5(this, value, N69QashZXGgjAR4D0VoL.tgshhYTKeKY);
            }
        }

        string IUriComponents.Query
        {
            get
            {
                return BuilderText.IqHOmc6U8O5(this, BuilderText.f5nhhersZQY);
            }
            set
            {
                N69QashZXGgjAR4D0VoL.IqHOmc6U8O5(this, value, N69QashZXGgjAR4D0VoL.NeBhhiyqdyi);
            }
        }

        string IUriComponents.Path
        {
            get
            {
                return BuilderText.IqHOmc6U8O5(this, BuilderText.fKAhhjvKSRt);
            }
            set
            {
                N69QashZXGgjAR4D0VoL.IqHOmc6U8O5(this, value, N69QashZXGgjAR4D0VoL.YNBhhDQe1ZF);
            }
        }
    }
}
