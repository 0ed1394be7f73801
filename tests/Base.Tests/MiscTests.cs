/*
 * These tests check two pieces of base plumbing. The first is the assembly resolver that
 * AssemblyLoadContextInitializer installs for one folder and a set of name patterns. The second is
 * tenant lookup from request headers, where header order decides which header wins. WriteAssembly
 * emits real assemblies to disk, so the resolver loads them from files.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Reflection.Emit;
using Obrotro.Xaxd.Posh.Alc;
using Obrotro.Xaxd.Tenancy.Core;
using Xunit;

namespace Base.Tests
{
	public class MiscTests
	{
		/// <summary>
		/// The method emits a minimal assembly with one public Marker type and saves it as
		/// name.dll. It creates a new temporary folder unless one is passed in, and returns the
		/// folder so later assemblies can share it.
		/// </summary>
		private static string WriteAssembly(string name, string dir = null)
		{
			dir ??= Path.Combine(Path.GetTempPath(), "base-alc-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			var builder = new PersistedAssemblyBuilder(new AssemblyName(name), typeof(object).Assembly);
			builder.DefineDynamicModule(name).DefineType(name + ".Marker", TypeAttributes.Public).CreateType();
			builder.Save(Path.Combine(dir, name + ".dll"));
			return dir;
		}

		[Fact]
		public void AssemblyLoadContextInitializer_ResolvesMatchingAssembliesFromItsFolder()
		{
			var dir = WriteAssembly("BaseAlcPlugin");
			WriteAssembly("OtherAlcPlugin", dir);
			WriteAssembly("BaseAlcLate", dir);
			// "baseALC*" matches BaseAlcPlugin and BaseAlcLate without regard to case, but not
			// OtherAlcPlugin.
			AssemblyLoadContextInitializer.Initialize(dir, new[] { "baseALC*" });
			try
			{
				var loaded = Assembly.Load(new AssemblyName("BaseAlcPlugin"));
				Assert.Equal(Path.Combine(dir, "BaseAlcPlugin.dll"), loaded.Location);
				Assert.IsType<Obrotro.Xaxd.Utilities.AssemblyLoadContext>(System.Runtime.Loader.AssemblyLoadContext.GetLoadContext(loaded));
				Assert.Throws<FileNotFoundException>(() => Assembly.Load(new AssemblyName("OtherAlcPlugin")));
				// BaseAlcMissing matches the pattern but has no file, so it still fails.
				Assert.Throws<FileNotFoundException>(() => Assembly.Load(new AssemblyName("BaseAlcMissing")));
			}
			finally
			{
				AssemblyLoadContextInitializer.DeInitialize();
			}
			// BaseAlcLate matches and exists but was never loaded before DeInitialize, so this
			// shows the resolver is no longer hooked in.
			Assert.Throws<FileNotFoundException>(() => Assembly.Load(new AssemblyName("BaseAlcLate")));
		}

		[Fact]
		public void TenantIdentifier_FirstListedHeaderPresentWins()
		{
			// List order decides: once both headers are present, Obrotro-CustomerId wins, even
			// though it was added last.
			var identifier = new TenantIdentifierFromHttpRequest(new[] { "Obrotro-CustomerId", "X-Tenant" });
			var request = new HttpRequestMessage(HttpMethod.Get, "http://127.0.0.1/");
			Assert.Null(identifier.GetTenantId(request));
			request.Headers.Add("X-Tenant", "t2");
			Assert.Equal("t2", identifier.GetTenantId(request));
			request.Headers.Add("Obrotro-CustomerId", "t1");
			Assert.Equal("t1", identifier.GetTenantId(request));
			Assert.Throws<ArgumentNullException>(() => identifier.GetTenantId(null));
		}
	}
}
