/*
 * Resolves services by type from a root dependency-injection provider or from providers kept per
 * name, all built in the constructor. When the chosen provider has no registration, a concrete
 * class is built from that provider's services instead.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;
using belneVik.Header.Interface;

namespace Account
{
	internal class ContainerProvider : IContainerProvider
	{
		public ContainerProvider(IServiceCollection services, Dictionary<string, IServiceCollection> namedServices)
		{
			// Registered before the root provider is built, so root services can take
			// IContainerProvider as a dependency; named providers lack this registration.
			services.AddSingleton(typeof(IContainerProvider), this);
			this.rootProvider = services.BuildServiceProvider();
			foreach (KeyValuePair<string, IServiceCollection> keyValuePair in namedServices)
			{
				this.namedProviders.Add(keyValuePair.Key, keyValuePair.Value.BuildServiceProvider());
			}
		}

		object? IContainerProvider.Resolve(Type type, string name)
		{
			object? result;
			if (string.IsNullOrEmpty(name))
			{
				result = this.ResolveService(this.rootProvider, type);
			}
			else
			{
				// An unknown name yields null rather than falling back to the root provider.
				if (this.namedProviders.ContainsKey(name))
				{
					result = this.ResolveService(this.namedProviders[name], type);
				}
				else
				{
					result = null;
				}
			}
			return result;
		}

		private object? ResolveService(IServiceProvider provider, Type type)
		{
			object? service = provider.GetService(type);
			object? result;
			if (service != null)
			{
				result = service;
			}
			else
			{
				result = null;
				// Interfaces and abstract classes stay null, and any exception during construction
				// also leaves the result null.
				if (type.IsClass && !type.IsAbstract)
				{
					try
					{
						result = ActivatorUtilities.CreateInstance(provider, type, new object[0]);
					}
					catch
					{
					}
				}
			}
			return result;
		}

		private readonly IServiceProvider rootProvider;

		private readonly Dictionary<string, IServiceProvider> namedProviders = new Dictionary<string, IServiceProvider>();
	}
}
