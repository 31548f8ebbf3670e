<?xml version="1.0" encoding="UTF-8"?>
<core:CityModel xmlns:core="http://www.opengis.net/citygml/2.0" xmlns:bldg="http://www.opengis.net/citygml/building/2.0" xmlns:gen="http://www.opengis.net/citygml/generics/2.0" xmlns:grp="http://www.opengis.net/citygml/cityobjectgroup/2.0" xmlns:gml="http://www.opengis.net/gml" xmlns:xlink="http://www.w3.org/1999/xlink" xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xsi:schemaLocation="http://www.opengis.net/citygml/2.0 http://schemas.opengis.net/citygml/2.0/cityGMLBase.xsd http://www.opengis.net/citygml/building/2.0 http://schemas.opengis.net/citygml/building/2.0/building.xsd http://www.opengis.net/citygml/generics/2.0 http://schemas.opengis.net/citygml/generics/2.0/generics.xsd http://www.opengis.net/citygml/cityobjectgroup/2.0 http://schemas.opengis.net/citygml/cityobjectgroup/2.0/cityObjectGroup.xsd">
	<gml:boundedBy>
		<gml:Envelope srsName="EPSG:5254" srsDimension="3">
			<gml:lowerCorner>544600.00 4402300.00 790.00</gml:lowerCorner>
			<gml:upperCorner>544605.00 4402304.00 792.80</gml:upperCorner>
		</gml:Envelope>
	</gml:boundedBy>
	<core:cityObjectMember>
		<bldg:Building gml:id="MB_1">
			<gen:stringAttribute name="constructionID">
				<gen:value>26000123</gen:value>
			</gen:stringAttribute>
			<gen:stringAttribute name="takbisPropertyIdentityNumber">
				<gen:value>118230041</gen:value>
			</gen:stringAttribute>
			<gen:stringAttribute name="architecturalPlanID">
				<gen:value>26000123_1</gen:value>
			</gen:stringAttribute>
			<gen:intAttribute name="totalIndependentSectionCount">
				<gen:value>1</gen:value>
			</gen:intAttribute>
			<gen:doubleAttribute name="buildingHeight">
				<gen:value>2.80</gen:value>
			</gen:doubleAttribute>
			<gen:dateAttribute name="architecturalProjectConfirmationDate">
				<gen:value>2018-05-14</gen:value>
			</gen:dateAttribute>
			<bldg:interiorRoom>
				<bldg:Room gml:id="BBK_1">
					<gen:stringAttribute name="independentSectionObjectReference">
						<gen:value>BB_1</gen:value>
					</gen:stringAttribute>
					<gen:stringAttribute name="partUsage">
						<gen:value>1001</gen:value>
					</gen:stringAttribute>
					<bldg:lod4Solid>
						<gml:Solid gml:id="Lod4Solid_BBK_1" srsName="EPSG:5254" srsDimension="3">
							<gml:exterior>
								<gml:CompositeSurface>
									<gml:surfaceMember>
										<gml:Polygon gml:id="Floor_BBK_1">
											<gml:exterior>
												<gml:LinearRing gml:id="LinearRing_Floor_BBK_1">
													<gml:posList srsDimension="3">544600.00 4402300.00 790.00 544600.00 4402304.00 790.00 544605.00 4402304.00 790.00 544605.00 4402300.00 790.00 544600.00 4402300.00 790.00</gml:posList>
												</gml:LinearRing>
											</gml:exterior>
										</gml:Polygon>
									</gml:surfaceMember>
									<gml:surfaceMember>
										<gml:Polygon gml:id="Ceiling_BBK_1">
											<gml:exterior>
												<gml:LinearRing gml:id="LinearRing_Ceiling_BBK_1">
													<gml:posList srsDimension="3">544600.00 4402300.00 792.80 544605.00 4402300.00 792.80 544605.00 4402304.00 792.80 544600.00 4402304.00 792.80 544600.00 4402300.00 792.80</gml:posList>
												</gml:LinearRing>
											</gml:exterior>
										</gml:Polygon>
									</gml:surfaceMember>
									<gml:surfaceMember>
										<gml:Polygon gml:id="InteriorWall_1_BBK_1">
											<gml:exterior>
												<gml:LinearRing gml:id="LinearRing_InteriorWall_1_BBK_1">
													<gml:posList srsDimension="3">544600.00 4402300.00 790.00 544605.00 4402300.00 790.00 544605.00 4402300.00 792.80 544600.00 4402300.00 792.80 544600.00 4402300.00 790.00</gml:posList>
												</gml:LinearRing>
											</gml:exterior>
										</gml:Polygon>
									</gml:surfaceMember>
									<gml:surfaceMember>
										<gml:Polygon gml:id="InteriorWall_2_BBK_1">
											<gml:exterior>
												<gml:LinearRing gml:id="LinearRing_InteriorWall_2_BBK_1">
													<gml:posList srsDimension="3">544605.00 4402300.00 790.00 544605.00 4402304.00 790.00 544605.00 4402304.00 792.80 544605.00 4402300.00 792.80 544605.00 4402300.00 790.00</gml:posList>
												</gml:LinearRing>
											</gml:exterior>
										</gml:Polygon>
									</gml:surfaceMember>
									<gml:surfaceMember>
										<gml:Polygon gml:id="InteriorWall_3_BBK_1">
											<gml:exterior>
												<gml:LinearRing gml:id="LinearRing_InteriorWall_3_BBK_1">
													<gml:posList srsDimension="3">544605.00 4402304.00 790.00 544600.00 4402304.00 790.00 544600.00 4402304.00 792.80 544605.00 4402304.00 792.80 544605.00 4402304.00 790.00</gml:posList>
												</gml:LinearRing>
											</gml:exterior>
										</gml:Polygon>
									</gml:surfaceMember>
									<gml:surfaceMember>
										<gml:Polygon gml:id="InteriorWall_4_BBK_1">
											<gml:exterior>
												<gml:LinearRing gml:id="LinearRing_InteriorWall_4_BBK_1">
													<gml:posList srsDimension="3">544600.00 4402304.00 790.00 544600.00 4402300.00 790.00 544600.00 4402300.00 792.80 544600.00 4402304.00 792.80 544600.00 4402304.00 790.00</gml:posList>
												</gml:LinearRing>
											</gml:exterior>
										</gml:Polygon>
									</gml:surfaceMember>
								</gml:CompositeSurface>
							</gml:exterior>
						</gml:Solid>
					</bldg:lod4Solid>
				</bldg:Room>
			</bldg:interiorRoom>
		</bldg:Building>
	</core:cityObjectMember>
	<core:cityObjectMember>
		<grp:CityObjectGroup gml:id="MBG_1">
			<grp:groupMember xlink:href="#MB_1"/>
			<grp:groupMember xlink:href="#K_1"/>
		</grp:CityObjectGroup>
	</core:cityObjectMember>
	<core:cityObjectMember>
		<grp:CityObjectGroup gml:id="K_1">
			<gen:intAttribute name="storeyNumber">
				<gen:value>0</gen:value>
			</gen:intAttribute>
			<gen:stringAttribute name="storeyUsage">
				<gen:value>1001</gen:value>
			</gen:stringAttribute>
			<gen:intAttribute name="independentSectionCount">
				<gen:value>1</gen:value>
			</gen:intAttribute>
			<grp:groupMember xlink:href="#BB_1"/>
			<grp:geometry>
				<gml:MultiSurface gml:id="Storey_K_1" srsName="EPSG:5254" srsDimension="3">
					<gml:surfaceMember>
						<gml:Polygon gml:id="Floor_K_1">
							<gml:exterior>
								<gml:LinearRing gml:id="LinearRing_Floor_K_1">
									<gml:posList srsDimension="3">544600.00 4402300.00 790.00 544600.00 4402304.00 790.00 544605.00 4402304.00 790.00 544605.00 4402300.00 790.00 544600.00 4402300.00 790.00</gml:posList>
								</gml:LinearRing>
							</gml:exterior>
						</gml:Polygon>
					</gml:surfaceMember>
				</gml:MultiSurface>
			</grp:geometry>
		</grp:CityObjectGroup>
	</core:cityObjectMember>
	<core:cityObjectMember>
		<gen:GenericCityObject gml:id="BB_1">
			<gen:intAttribute name="independentSectionNumber">
				<gen:value>1</gen:value>
			</gen:intAttribute>
			<gen:stringAttribute name="takbisPropertyIdentityNumber">
				<gen:value>118230042</gen:value>
			</gen:stringAttribute>
			<gen:stringAttribute name="independentSectionUsage">
				<gen:value>1001</gen:value>
			</gen:stringAttribute>
			<gen:doubleAttribute name="independentSectionPlanNetArea">
				<gen:value>20.00</gen:value>
			</gen:doubleAttribute>
			<gen:intAttribute name="integrationState">
				<gen:value>1001</gen:value>
			</gen:intAttribute>
		</gen:GenericCityObject>
	</core:cityObjectMember>
</core:CityModel>
