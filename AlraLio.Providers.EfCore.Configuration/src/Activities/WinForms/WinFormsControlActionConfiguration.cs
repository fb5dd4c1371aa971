using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Engine.WinForms.Abstractions.Controls;
using AlraLio.Providers.EfCore.ValueConversions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace AlraLio.Providers.EfCore.Configuration.Activities.WinForms
{
  internal class WinFormsControlActionConfiguration : IEntityTypeConfiguration<WinFormsControlAction>
  {
    public void Configure(EntityTypeBuilder<WinFormsControlAction> builder)
    {
      builder
        .Property(x => x.Control)
        .HasColumnName("Control_ControlJson")
        .HasJsonConversion<WinFormsControl>(new JsonSerializerSettings()
        {
          TypeNameHandling = TypeNameHandling.Objects,
          TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple,
          SerializationBinder = new ControlTypesBinder()
        })
      ;
    }

    /// <summary>
    /// Binds only non-generic types of the controls' own assembly, as SerializationExtensions.Deserialize allows.
    /// </summary>
    private class ControlTypesBinder : DefaultSerializationBinder
    {
      public override Type BindToType(string assemblyName, string typeName)
      {
        if (assemblyName != typeof(WinFormsControl).Assembly.GetName().Name || typeName.IndexOfAny(new[] { ',', '[' }) >= 0)
          throw new JsonSerializationException($"Type '{typeName}, {assemblyName}' is not allowed.");
        return base.BindToType(assemblyName, typeName);
      }
    }
  }
}
