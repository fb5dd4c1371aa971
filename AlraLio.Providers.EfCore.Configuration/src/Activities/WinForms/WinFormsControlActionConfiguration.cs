/*
 * Stores a WinForms control action's Control property as JSON text in one column, through Entity
 * Framework Core configuration.
 */
using Newtonsoft.Json;
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Engine.WinForms.Abstractions;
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
      // Object type-name handling writes each object's type into the JSON, so a derived control
      // type is read back as itself; the simple format leaves out assembly versions, and the
      // binder resolves those names.
      builder
        .Property(x => x.Control)
        .HasColumnName("Control_ControlJson")
        .HasJsonConversion<WinFormsControl>(new JsonSerializerSettings()
        {
          TypeNameHandling = TypeNameHandling.Objects,
          TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple,
          SerializationBinder = SerializationExtensions.KnownTypesBinder
        })
      ;
    }
  }
}
