/*
 * Collects service registrations into a default collection or into collections kept per name, then
 * hands them all to a ContainerProvider that builds the providers. Every registration method
 * returns this registry so calls can be chained, and a null or empty name means the default
 * collection.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;
using belneVik.Header.Interface;

namespace Account
{
	internal class ContainerRegistry : IContainerRegistry
	{
		private static IServiceCollection CreateCollection()
		{
			return new ServiceCollection();
		}

		private IServiceCollection GetCollection(string name)
		{
			IServiceCollection result;
			if (string.IsNullOrEmpty(name))
			{
				result = this.defaultServices;
			}
			else
			{
				// A name gets its own collection the first time it is used, so registering under a
				// new name needs no setup.
				if (!this.namedServices.ContainsKey(name))
				{
					this.namedServices.Add(name, ContainerRegistry.CreateCollection());
				}
				result = this.namedServices[name];
			}
			return result;
		}

		IContainerRegistry IContainerRegistry.RegisterInstance(Type serviceType, object instance, string name)
		{
			// A null type or instance is ignored without error and nothing is registered.
			if (serviceType != null && instance != null)
			{
				this.GetCollection(name).AddSingleton(serviceType, instance);
			}
			return this;
		}

		IContainerRegistry IContainerRegistry.Register(Type serviceType, Type implementationType, string name)
		{
			if (serviceType != null && implementationType != null)
			{
				this.GetCollection(name).AddTransient(serviceType, implementationType);
			}
			return this;
		}

		IContainerRegistry IContainerRegistry.RegisterSingleton(Type serviceType, Type implementationType, string name)
		{
			this.GetCollection(name).AddSingleton(serviceType, implementationType);
			return this;
		}

		IContainerRegistry IContainerRegistry.Register(Type type, string name)
		{
			// Registers the type as a singleton of itself, so every resolution returns one shared
			// instance.
			this.GetCollection(name).AddSingleton(type, type);
			return this;
		}

		IContainerProvider IContainerRegistry.CreateContainerProvider()
		{
			// The provider adds itself to the default collection while building, and it receives
			// these same collection objects, not copies.
			return new ContainerProvider(this.defaultServices, this.namedServices);
		}

		private readonly IServiceCollection defaultServices = ContainerRegistry.CreateCollection();

		private readonly Dictionary<string, IServiceCollection> namedServices = new Dictionary<string, IServiceCollection>();
	}
}
