// Stand-in for the maker's library Galnonor.Server.Domain.Model, which can't be had: the Web.config
// section "Galnonor", a list of systems, each with its domains keyed by Id, as
//   <Galnonor><sistemas><sistema name="Kactus"><domains><domain id="1" name="..." .../></domains></sistema></sistemas></Galnonor>
using System.Configuration;

namespace Galnonor.Server.Domain.Model
{
    public class GalnonorConfigSection : ConfigurationSection
    {
        [ConfigurationProperty("sistemas")]
        public SistemaCollection Sistemas
        {
            get { return (SistemaCollection)this["sistemas"]; }
        }
    }

    [ConfigurationCollection(typeof(SistemaElement), AddItemName = "sistema")]
    public class SistemaCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new SistemaElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((SistemaElement)element).Name;
        }
    }

    public class SistemaElement : ConfigurationElement
    {
        [ConfigurationProperty("name", IsKey = true, IsRequired = true)]
        public string Name
        {
            get { return (string)this["name"]; }
        }

        [ConfigurationProperty("domains")]
        public DomainCollection Domains
        {
            get { return (DomainCollection)this["domains"]; }
        }
    }

    [ConfigurationCollection(typeof(DomainElement), AddItemName = "domain")]
    public class DomainCollection : ConfigurationElementCollection
    {
        public void Add(DomainElement dominio)
        {
            BaseAdd(dominio);
        }

        public void Remove(string id)
        {
            BaseRemove(id);
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new DomainElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((DomainElement)element).Id;
        }
    }

    public class DomainElement : ConfigurationElement
    {
        [ConfigurationProperty("id", IsKey = true, IsRequired = true)]
        public string Id { get { return (string)this["id"]; } set { this["id"] = value; } }

        [ConfigurationProperty("name")]
        public string Name { get { return (string)this["name"]; } set { this["name"] = value; } }

        [ConfigurationProperty("port")]
        public string port { get { return (string)this["port"]; } set { this["port"] = value; } }

        [ConfigurationProperty("conexion")]
        public string conexion { get { return (string)this["conexion"]; } set { this["conexion"] = value; } }

        [ConfigurationProperty("type")]
        public string type { get { return (string)this["type"]; } set { this["type"] = value; } }

        [ConfigurationProperty("autenticacion")]
        public string autenticacion { get { return (string)this["autenticacion"]; } set { this["autenticacion"] = value; } }

        [ConfigurationProperty("atributoldap")]
        public string atributoldap { get { return (string)this["atributoldap"]; } set { this["atributoldap"] = value; } }

        [ConfigurationProperty("version", DefaultValue = "")]
        public string version { get { return (string)this["version"]; } set { this["version"] = value; } }
    }
}
